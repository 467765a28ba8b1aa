using Melvemex.Apps.PresentationFramework.MVVM;
using Commands;
using Melvemex.Contracts.DL.ExchangeObjects;
using Melvemex.Contracts.DL.Parameter;
using Melvemex.AlviNixBrowser;
using Melvemex.UIPlPlacer.Client.DAL.Manager;
using Melvemex.UIPlPlacer.Client.DAL.Manager.Schedule;
using Melvemex.UIPlPlacer.Client.DL.Settings;
using Melvemex.UIPlPlacer.Client.Helper;
using Melvemex.UIPlPlacer.Client.UL.Controls;
using Melvemex.UIPlPlacer.Client.UL.Helper;
using Melvemex.UIPlPlacer.Client.UL.Helper.Margins;
using Melvemex.UIPlPlacer.Client.UL.VCL.Controls;
using Melvemex.UIPlPlacer.Core.Helper.SymbolHelper;
using System.Windows;
using System.Windows.Threading;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels
{
    public class AlviNixBrowserViewModel : BaseViewModel
    {
        private readonly AlviNixBrowserManager _alviNixBrowserManager;
        private BrowserSettings _browserSettings;
        public RelayCommand PerformActionCommand { get; private set; }
        public RelayCommand ClosingCommand { get; set; }

        public BrowserSettings BrowserSettings
        {
            get => _browserSettings;
            private set
            {
                _browserSettings = value;
                RaisePropertyChanged(nameof(BrowserSettings));
            }
        }

        public AlviNixBrowserViewModel()
        {
            // The manager is resolved once here and kept for the life of this view model.
            _alviNixBrowserManager = IocContainer.Instance().Resolve<AlviNixBrowserManager>(IocContainer.ContainerName);
            // The field is assigned directly rather than through the property, so no change
            // notification is raised; the view reads the value when it first binds after
            // construction.
            _browserSettings = _alviNixBrowserManager.InitBrowser();
            InitCommands();
        }

        private void ActionPerformed(MEPBrowserArgs args)
        {
            // Both the values before and after the edit are passed so the manager can compare
            // them.
            _alviNixBrowserManager.ActionExecuted(args.OriginalValues, args.UpdatedValues);
        }

        private void InitCommands()
        {
            ClosingCommand = new RelayCommand(Closing, null);
            PerformActionCommand = new RelayCommand(delegate (object args)
            {
                // A parameter that is not an MEPBrowserArgs becomes null, and ActionPerformed then
                // throws when reading its values.
                ActionPerformed(args as MEPBrowserArgs);
            }, null);
        }

        private void Closing()
        {
            IocContainer.Instance().Resolve<UIManager>(IocContainer.ContainerName).CloseAlviNixBrowserWindow();
        }
    }
}
