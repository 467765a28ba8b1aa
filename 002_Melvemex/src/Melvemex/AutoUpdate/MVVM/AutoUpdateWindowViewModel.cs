/*
 * Drives the update prompt window: the constructor checks both version strings, loads localized
 * texts and builds the commands. The download command subscribes to the shared
 * AutoUpdateGlobals.DownloadHelper progress and completion events, then starts an async download
 * of the release file into the temp folder. Both callbacks are posted to the dispatcher captured
 * at construction, so bound properties change on that thread. On completion the handlers are
 * removed. A failed download cancels and rethrows the error, and a successful one launches the
 * downloaded file and then goes through the same Cancel path as the cancel button.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Melvemex.Apps.PresentationFramework.MVVM;
using BuildGrindLibMain.Helper;

namespace Melvemex.AutoUpdate.MVVM
{
    internal class AutoUpdateWindowViewModel : BaseViewModel
    {
        #region Fields
        private readonly string _currentVersion;
        private WindowState _currentWindowState;
        private readonly string _installedVersion;
        private bool _isDownloadSelected;
        private int _progressValue;
        /// <summary>
        /// Set from the completed download result and read by StartInstaller, so it stays null
        /// until a download finishes.
        /// </summary>
        private string _tempPath;
        
        #endregion

        #region Properties
        public string AppName { get; internal set; }
        public string CancelButtonText { get; private set; }
        public BaseCommand CancelCommand { get; private set; }
        public string CurrentVersion { get; private set; }

        /// <summary>
        /// Unlike the other notifying properties, this raises PropertyChanged even when the value
        /// is unchanged.
        /// </summary>
        public WindowState CurrentWindowState
        {
            get { return _currentWindowState; }
            set
            {
                _currentWindowState = value;
                RaisePropertyChanged(nameof(CurrentWindowState));
            }
        }
        public string DownloadButtonText { get; private set; }

        public BaseCommand DownloadCommand { get; private set; }

        public string DownloadingText { get; private set; }
        public string InfoVersionsText { get; private set; }
        public string InstalledVersion { get; private set; }

        public bool IsDownloadSelected
        {
            get { return _isDownloadSelected; }
            set
            {
                if (_isDownloadSelected != value)
                {
                    _isDownloadSelected = value;
                    RaisePropertyChanged(nameof(IsDownloadSelected));
                }
            }
        }

        public BaseCommand MinimizeCommand { get; set; }
        public BaseCommand OnContentRenderedCommand { get; private set; }
        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                if (_progressValue != value)
                {
                    _progressValue = value;
                    RaisePropertyChanged(nameof(ProgressValue));
                }
            }
        }

        public string ReleaseNotesText { get; private set; }

        public string UpdateAvailableWarningText { get; private set; }

        public System.Windows.Forms.WebBrowser WebBrowserReleaseNotes { get; private set;}

        /// <summary>
        /// Captured in the constructor, so the view model must be built on the thread whose bound
        /// properties it updates.
        /// </summary>
        readonly Dispatcher _dispatcher;

        #endregion

        #region Constructor
        public AutoUpdateWindowViewModel(string currentVersion, string installedVersion)
        {
            // Whitespace-only strings are rejected as well as null and empty ones.
            if (string.IsNullOrWhiteSpace(currentVersion))
            {
                throw new ArgumentNullException("Parameter currentVersion can't be null or empty");
            }

            if (string.IsNullOrWhiteSpace(installedVersion))
            {
                throw new ArgumentNullException("Parameter installedVersion can't be null or empty");
            }

            // The backing field already starts at 0, so this raises no change notification.
            ProgressValue = 0;
            _currentWindowState = WindowState.Normal;
            _dispatcher = Dispatcher.CurrentDispatcher;
            _currentVersion = currentVersion;
            _installedVersion = installedVersion;

            LoadTranslations();
            InitCommands();
        }
        #endregion

        #region Methods
        private void StartInstaller()
        {
            // Shell execute lets the system open the downloaded file by its file association, not
            // only as a direct executable.
            ProcessStartInfo psi = new ProcessStartInfo()
            {
                FileName = _tempPath,
                UseShellExecute = true
            };

            Process.Start(psi);
        }
        private void Cancel()
        {
            // Sets the shared cancel flag. It is also reached after a successful installer launch,
            // so the flag ends up true either way.
            AutoUpdateGlobals.CancelUpdate = true;
            DialogResult = false;
        }
        private void DownloadHelperOnDownloadFileCompleted(object sender, DownloadResultInfoEventArgs e)
        {
            // Removing both handlers first means a later DownloadUpdate call does not stack
            // duplicate subscriptions.
            AutoUpdateGlobals.DownloadHelper.DownloadProgressChanged -= OnDownloadProgressChanged;
            AutoUpdateGlobals.DownloadHelper.DownloadFileCompleted -= DownloadHelperOnDownloadFileCompleted;
            Action<DownloadResultInfoEventArgs> action = HandleDownloadHelperOnDownloadFileCompleted;
            // Defers the handling to the captured dispatcher so the result is processed on the
            // view model's own thread.
            _dispatcher.BeginInvoke(DispatcherPriority.Normal, action, e);
        }
        private void DownloadUpdate()
        {            
            IsDownloadSelected = true;

            //make this class to observe auto update download events so it can update progress bar accordingly
            AutoUpdateGlobals.DownloadHelper.DownloadProgressChanged += OnDownloadProgressChanged;
            AutoUpdateGlobals.DownloadHelper.DownloadFileCompleted += DownloadHelperOnDownloadFileCompleted;
            AutoUpdateGlobals.DownloadHelper.DownloadFileAsync(AutoUpdateGlobals.ReleaseOrHotfixFileName,Path.GetTempPath());
        }
       
        private void HandleDownloadHelperOnDownloadFileCompleted(DownloadResultInfoEventArgs e)
        {
            if (e.DownloadException != null)
            {
                // The dialog is cancelled before the rethrow. ExceptionDispatchInfo keeps the
                // original stack trace of the download error.
                Cancel();

                // ReSharper disable once AssignNullToNotNullAttribute
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.DownloadException).Throw();
            }

            _tempPath = e.FileFullPath;
            // The installer is started before Cancel, so the process runs even though the window
            // then reports a false result.
            StartInstaller();

            Cancel();
        }
        private void InitCommands()
        {
            OnContentRenderedCommand = new BaseCommand(delegate { });

            CancelCommand = new BaseCommand(m => Cancel());
            DownloadCommand = new BaseCommand(m => DownloadUpdate());

            MinimizeCommand = new BaseCommand(m => MinimizeWindow());
        }
       
        private void LoadTranslations()
        {
            // Read all text
            var languageCode = BuildGrindLibMain.Helper.TLanguage.GetLanguageCode();
            var fullText = BuildGrindLibMain.Helper.TLanguage.Term(languageCode, 1096089606);

            // The term must contain at least two "#AR#" markers. With fewer than three pieces,
            // indexing res[2] throws IndexOutOfRangeException.
            var res = fullText.Split(new string[] { "#AR#" }, StringSplitOptions.None);

            // Places the current version after the first text piece and the installed version
            // after the second, separated by blank lines.
            InfoVersionsText = res[0] + "\n\n" + _currentVersion + "\n\n" + res[1] + "\n\n" + _installedVersion + "\n\n" + res[2];
            ReleaseNotesText = BuildGrindLibMain.Helper.TLanguage.Term(languageCode, 1096089607);
            UpdateAvailableWarningText = BuildGrindLibMain.Helper.TLanguage.Term(languageCode, 1096089603);
            DownloadingText = BuildGrindLibMain.Helper.TLanguage.Term(languageCode, 1096089609);
            CancelButtonText = BuildGrindLibMain.Helper.TLanguage.Term(languageCode, 1096089605);
            DownloadButtonText = BuildGrindLibMain.Helper.TLanguage.Term(languageCode, 1096089608);
        }
        private void MinimizeWindow()
        {
            CurrentWindowState = WindowState.Minimized;
        }
        private void OnDownloadProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Only the percentage is forwarded, and the property setter skips repeats, so equal
            // consecutive values raise no notification.
            _dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Action(() => SetProgress(e.ProgressPercentage)));
        }

        private void SetProgress(int progressPercentage)
        {
            ProgressValue = progressPercentage;
        }
        #endregion
    }
}
