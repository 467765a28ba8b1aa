using Melvemex.Apps.PresentationFramework.MVVM;
using Commands;
using Melvemex.AlviNixBrowser;
using Melvemex.UIPlPlacer.Client.Helper;
using System.Windows;
using System.Windows.Threading;

namespace Melvemex.UIPlPlacer.Client.UL.ViewModels
{
    public class AlviNixBrowserViewModel : BaseViewModel
    {
        private readonly PlacerContracts.IContentBrowserService _alviNixBrowserManager;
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
            _alviNixBrowserManager = IocContainer.Instance().Resolve<PlacerContracts.IContentBrowserService>(IocContainer.ContainerName);
            // The field is assigned directly rather than through the property, so no change
            // notification is raised; the view reads the value when it first binds after
            // construction.
            _browserSettings = _alviNixBrowserManager.GetBrowserSettings();
            InitCommands();
        }

        private void ActionPerformed(global::PlPlacer.ActionClickEventArgs args)
        {
            // The action and the elements it applies to go to the content-browser client
            // service, which tracks, loads and (for a place action) places them.
            _alviNixBrowserManager.HandleAction(args.GetActionType(), args.GetElements());
        }

        private void InitCommands()
        {
            ClosingCommand = new RelayCommand(Closing, null);
            PerformActionCommand = new RelayCommand(delegate (object args)
            {
                // A parameter that is not an ActionClickEventArgs becomes null, and ActionPerformed then
                // throws when reading its values.
                ActionPerformed(args as global::PlPlacer.ActionClickEventArgs);
            }, null);
        }

        private void Closing()
        {
            IocContainer.Instance().Resolve<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.IAddinWindowManager>(IocContainer.ContainerName).CloseApplicationView();
        }
    }
}
