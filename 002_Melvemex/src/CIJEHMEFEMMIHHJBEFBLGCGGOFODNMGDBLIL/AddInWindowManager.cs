using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using FMOJMAAEHPNDAKEILGHNOPBNBOIGCIOOGLBD;
using HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA;
using Melvemex.NodeSolver.TransferLayer.DTO;
using Melvemex.PlPlacer.TransferLayer;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;
using Window = System.Windows.Window;

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// Window manager for the add-in dialogs; each modal view is tracked in _modalWindows only
    /// while its ShowDialog call runs, so CloseModals can reach it.
    /// </summary>
    public class AddInWindowManager : AutodeskRevitWindowManager, IAddinWindowManager, IClientWindowManager,
        Melvemex.UIPlPlacer.Client.BL.Services.IAboutService, Melvemex.UIPlPlacer.Client.UL.Messages.IMessageBoxService,
        IRegisteredWindowManager, global::PlPlacer.Dialogs.IMessageBoxDialogService,
        Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows.IDialogService
    {
        #region Fields

        /// <summary>
        /// Set and cleared on the content browser's own STA thread; touch the window only through
        /// its Dispatcher from other threads.
        /// </summary>
        private Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views.PlPlacerMainWindow    _mainWindow;

        #endregion

        #region Constructors

        public
        AddInWindowManager(nint mwh) : base(mwh)
        { }

        #endregion

        /// <summary>
        ///   Schliesst alle modalen Fenster.
        /// </summary>
        public void
        CloseModals()
        {
            // Closing a window here makes its ShowDialog return, and each view's finally block
            // then removes it from _modalWindows.
            foreach (var window in _modalWindows)
            {
                window.Close();
            }

            // Cleared afterwards so no closed window stays in the list.
            _modalWindows.Clear();
        }

        public void
        AboutView()
        {
            AboutViewModel model    = new();
            Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views.AboutWindow _aboutUI = new() {DataContext = model};
            CorrectWindowState(_aboutUI);
            try
            {
                // Registered before ShowDialog because the call blocks until the dialog closes.
                _modalWindows.Add(_aboutUI);
                _aboutUI.ShowDialog();
            }
            finally
            {
                // Runs even when ShowDialog throws, so a failed dialog never stays registered.
                _aboutUI.Close();
                _modalWindows.Remove(_aboutUI);
            }
        }

        /// <summary>The hamburger menu's about: the about dialog.</summary>
        void Melvemex.UIPlPlacer.Client.BL.Services.IAboutService.ShowAbout() => AboutView();

        /// <summary>The client's message boxes, owned by Revit's window like the add-in's others.</summary>
        MessageBoxResult Melvemex.UIPlPlacer.Client.UL.Messages.IMessageBoxService.Show(string text, string caption, MessageBoxButton buttons, MessageBoxImage image) =>
            ShowMessageBox(text, caption, buttons, image);

        /// <summary>The selectors' error dialog: the general error text (PP_GENERROR) in the user's language, as a message box.</summary>
        void Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows.IDialogService.ShowErrorNumberDialog() =>
            Show(Melvemex.PlPlacer.Client.Initialization.ViewModelLocator.Instance.Resolve<global::PlPlacer.Translation.TranslationManager>()
                .GetStringFromDictionary(PPStrings.PP_GENERROR, Melvemex.PlPlacer.Client.Initialization.ViewModelLocator.Instance.Resolve<Melvemex.PlPlacer.UIClient.BL.SettingsManager>().Language), string.Empty, MessageBoxButton.OK);

        /// <summary>The dialogs' message box view model, for a caller that shows it itself.</summary>
        public Melvemex.Apps.PresentationFramework.Windows.MessageBoxViewModel CreateMessageBox(string text, string caption, nint owner = default(nint)) =>
            new Melvemex.Apps.PresentationFramework.Windows.MessageBoxViewModel(text, caption);

        /// <summary>
        /// As Show: the message box view model keeps its button texts to itself, so the two given
        /// texts are not shown.
        /// </summary>
        public MessageBoxResult ShowWithButtonTexts(string text, string caption, MessageBoxButton buttons, string button2Text, string button3Text, nint owner = default(nint)) =>
            Show(text, caption, buttons, owner);

        /// <summary>The dialogs' message box (MessageBoxWindow), owned by the given window or else by Revit's; the answer is the button pressed.</summary>
        public MessageBoxResult Show(string text, string caption, MessageBoxButton buttons, nint owner = default(nint))
        {
            var model = new Melvemex.Apps.PresentationFramework.Windows.MessageBoxViewModel(text, caption, buttons);
            var view  = new BrarivoPlPlacer.StartWindow.Windows.MessageBoxWindow {DataContext = model};
            if (owner != 0)
            {
                new System.Windows.Interop.WindowInteropHelper(view).Owner = owner;
            }
            CorrectWindowState(view);
            try
            {
                _modalWindows.Add(view);
                view.ShowDialog();
            }
            finally
            {
                view.Close();
                _modalWindows.Remove(view);
            }

            return model.Result;
        }

        public virtual MainFormViewModel
        ApplicationView()
        {
            // Closes an open content browser first, so the main form and the browser are never
            // shown together.
            CloseApplicationView();
            MainFormViewModel model = new();
            MainFormUI        view = new() {DataContext = model};
            // The view model needs the view's dispatcher to marshal updates back onto the dialog's
            // UI thread.
            model.MainFormDispatcher = view.Dispatcher;
            CorrectWindowState(view);
            try
            {
                _modalWindows.Add(view);
                view.ShowDialog();
            }
            finally
            {
                view.Close();
                _modalWindows.Remove(view);
            }

            return model;
        }

        public SchedulesViewModel
        SchedulesView(bool newAvailable, List<String> validSchedules)
        {
            SchedulesViewModel model = new SchedulesViewModel(newAvailable, validSchedules);
            SchedulesUI schedulesView = new SchedulesUI()
            {
                DataContext = model
            };
            CorrectWindowState(schedulesView);
            try
            {
                _modalWindows.Add(schedulesView);
                schedulesView.ShowDialog();
            }
            finally
            {
                schedulesView.Close();
                _modalWindows.Remove(schedulesView);
            }

            return model;
        }

        public NodeSolverViewModels.ConnectionOptionsViewModel
        ConnectionOptionView()
        {
            var model = new NodeSolverViewModels.ConnectionOptionsViewModel();
            var view  = new ConnectionOptionsUI() {DataContext = model};
            CorrectWindowState(view);
            try
            {
                _modalWindows.Add(view);
                view.ShowDialog();
            }
            finally
            {
                view.Close();
                _modalWindows.Remove(view);
            }

            return model;
        }

        public SettingsViewModel SettingsView(IList<DTOLocalizationTranslation> language)
        {
            SettingsViewModel model        = new(language);
            var               settingsView = new SettingsUI() { DataContext = model };
            CorrectWindowState(settingsView);
            try
            {
                _modalWindows.Add(settingsView);
                settingsView.ShowDialog();
            }
            finally
            {
                settingsView.Close();
                _modalWindows.Remove(settingsView);
            }

            return model;
        }

        public TagsViewModel TagsView()
        {
            TagsViewModel tagsModel = new TagsViewModel();
            TagsUI tagsView = new TagsUI()
            {
                DataContext = tagsModel
            };
            CorrectWindowState(tagsView);
            try
            {
                _modalWindows.Add(tagsView);
                tagsView.ShowDialog();
            }
            finally
            {
                tagsView.Close();
                _modalWindows.Remove(tagsView);
            }

            return tagsModel;
        }

        public
        void ShowContentBrowser()
        {
            // True only when the browser window exists and is loaded on its own thread.
            if (ContentBrowserActive())
            {
                // Every access goes through Invoke because the window belongs to the browser
                // thread, not the caller's.
                if (_mainWindow.Dispatcher.Invoke(() => _mainWindow.WindowState) == WindowState.Minimized)
                {
                    _mainWindow.Dispatcher.Invoke(() => _mainWindow.WindowState = WindowState.Normal);
                }

                _mainWindow.Dispatcher.Invoke(() => _mainWindow.Activate());
            }
            else
            {
                AlviNixBrowserViewModel model = new AlviNixBrowserViewModel();

                // The browser runs modeless on a dedicated thread with its own dispatcher loop, so
                // it stays responsive while the host thread runs modal dialogs.
                Thread guiThread = new(() =>
                {
                    _mainWindow = new Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views.PlPlacerMainWindow()
                    {
                        DataContext = model,
                    };
                    _mainWindow.Closing += new CancelEventHandler(AlviNixBrowserWindow_Closing);
                    _mainWindow.Show();
                      _mainWindow.Activate();

                    // Blocks until the dispatcher is shut down from the Closing handler; only then
                    // is the field reset, so ContentBrowserActive turns false.
                    Dispatcher.Run();
                    _mainWindow = null;
                });
                // WPF windows require a single-threaded apartment.
                guiThread.SetApartmentState(ApartmentState.STA);
                // Background, so an open browser does not keep the process alive on exit.
                guiThread.IsBackground = true;
                guiThread.Start();
            }
        }

        public
        void CloseApplicationView()
        {
            if (ContentBrowserActive())
            {
                _mainWindow.Dispatcher.Invoke(() => _mainWindow.Close());
            }
        }

        void IAddinWindowManager.CloseOpenDialogs() => CloseModals();

        void IAddinWindowManager.CloseContentBrowser() => CloseApplicationView();

        private
        bool ContentBrowserActive()
        {
            return _mainWindow != null && _mainWindow.Dispatcher.Invoke(() => _mainWindow.IsLoaded);
        }

        private
        void AlviNixBrowserWindow_Closing(object? sender, CancelEventArgs e)
        {
            // Ends the browser thread's Dispatcher.Run loop, which lets the thread finish and
            // clear _mainWindow.
            Dispatcher.FromThread(_mainWindow.Dispatcher.Thread)?.InvokeShutdown();
        }

        public NodeSolverViewModels.SolutionSelectionViewModel EvalView(
          DTOVirtualNodeSolution dtoBorderState)
        {
            NodeSolverViewModels.SolutionSelectionViewModel model =
                new NodeSolverViewModels.SolutionSelectionViewModel(dtoBorderState);

            // Assumes all screens share the primary screen's width and sit side by side from x =
            // 0.
            int width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            var xPosition = System.Windows.Forms.Cursor.Position.X;


            // Snaps the dialog to 100 px inside the left edge of the screen under the cursor; with
            // width 1920 and cursor x 2500, screen 1 gives Left = 2020. A cursor exactly on a
            // boundary or left of 0 keeps its raw x.
            for (int i = 0; i < System.Windows.Forms.Screen.AllScreens.Length; i++)
            {
                if (xPosition > i * width && xPosition < (i + 1) * width)
                {
                    xPosition = i * width + 100;
                }
            }

            Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views.ResultSearchWindow evalView = new()
            {
                DataContext = model,
                Left = xPosition,
                Top = 100
            };
            CorrectWindowState(evalView);
            try
            {
                _modalWindows.Add(evalView);
                evalView.ShowDialog();
            }
            finally
            {
                evalView.Close();
                _modalWindows.Remove(evalView);
            }

            return model;
        }
    }
}
