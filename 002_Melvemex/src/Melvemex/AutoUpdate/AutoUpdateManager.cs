/*
 * Connects the running product to an UpdateChecker and tracks the outcome of update checks in one
 * status value. The constructor validates the product assembly, registers LoadCurrentStatus as
 * UpdateChecker's result callback and watches the update directory. CheckForUpdates reads the skip
 * and remind flags, rethrows a stored communication error or starts a check through
 * BeginCheckForUpdates, then acts on the status it finds. LoadCurrentStatus turns each reported
 * UpdateResult into a status and can schedule a repeat check with Task.Delay. _status and
 * _updateResult are shared between these paths and are written under _statusDataLock.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Aktiviert die automatischen Updates für das gerade ausgeführte Programm und prüft ob Updates vorhanden sind.
    /// </summary>
    public sealed class AutoUpdateManager : IAutoUpdateManager, IUpdateManager, UpdateServices.IUpdateClient
    {
        private readonly UpdateConfiguration _configuration;
        private readonly ILogger _logger;
        /// <summary>
        /// Stays TimeSpan.Zero unless a positive minute count is passed; zero turns off both the
        /// repeat flag given to Run and the delayed re-check.
        /// </summary>
        private readonly TimeSpan _checkRepeatInterval;

        /// <summary>
        /// Passed unchanged to every UpdateChecker.Run call; may be null.
        /// </summary>
        private readonly DelegatingHandler _mockDelegatingHandler;
        private readonly object _statusDataLock;
        private FileSystemWatcher _updateDirectoryWatcher;
        /// <summary>
        /// Last result delivered to LoadCurrentStatus; its Error is what CheckForUpdates rethrows.
        /// </summary>
        private UpdateResult _updateResult;
        private UpdateStatusInternal _status;
        private EventHandler _changedEvent;
        /// <summary>
        /// Null when the internal constructor is used directly; CheckForUpdates then shows its text
        /// through the logger's DisplayDialog instead.
        /// </summary>
        private readonly HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider _messageBoxes;

        /// <summary>
        /// The update client as the add-in's startup builds it: the product is named after its
        /// assembly, messages are logged to the shared log and shown through the add-in's message
        /// boxes.
        /// </summary>
        public AutoUpdateManager(
            UpdateConfiguration configuration,
            HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider messageBoxes,
            int checkRepeatInterval,
            DelegatingHandler mockDelegatingHandler)
            : this(new ProductSettings(configuration?.ProductAssembly().GetName().Name), configuration, Melvemex.Core.Runtime.Log.Instance, checkRepeatInterval, mockDelegatingHandler)
        {
            // Assigned only after the chained constructor has validated the assembly and started
            // the watcher.
            _messageBoxes = messageBoxes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AutoUpdateManager(
            ProductSettings productSettings,
            UpdateConfiguration configuration,
            ILogger logger,
            int checkRepeatInterval,
            DelegatingHandler mockDelegatingHandler = null)
        {
            _statusDataLock = new object();
            // With a null configuration the public constructor passes a null product name instead
            // of failing, so this is where that case throws.
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));
            if (logger == null)
                throw new ArgumentNullException(nameof(logger));

            UpdateChecker.ProductSettings = productSettings;
            _configuration = configuration;
            _logger = logger;
            UpdateChecker.Logger = logger;

            _mockDelegatingHandler = mockDelegatingHandler;
            // Throws ProductSettingsException when the assembly lacks a company or title, before
            // any watcher is created.
            ValidateProductSettings(_configuration.ProductAssembly());
            // Results of every Run call come back through LoadCurrentStatus.
            UpdateChecker.SetUpdateResultLoadedCallback(LoadCurrentStatus);
            // Watches the parent directory, filtered on the last path segment: an UpdateDirectory
            // of C:\Data\Updates watches C:\Data for entries named Updates.
            _updateDirectoryWatcher = new FileSystemWatcher(
                Path.GetDirectoryName(_configuration.UpdateDirectory()),
                Path.GetFileName(_configuration.UpdateDirectory()));
            _updateDirectoryWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
            _updateDirectoryWatcher.Deleted += _updateDirectoryWatcher_Deleted;
            _updateDirectoryWatcher.EnableRaisingEvents = true;

            // The argument is in minutes: 30 gives 00:30:00.
            if (checkRepeatInterval > 0)
                _checkRepeatInterval = new TimeSpan(0, checkRepeatInterval, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegatingHandler CreateMockDelegatingHandler(HttpMessageHandler debugStaticHandler)
        {
            if (debugStaticHandler == null)
                throw new ArgumentNullException(nameof(debugStaticHandler));

            // The wrapper receives this manager as well as the inner handler.
            return new UpdateMockDelegatingHandler(this, debugStaticHandler);
        }
        
        public event EventHandler ChangedEvent
        {
            // Lock-free subscription: combine with the current delegate and publish only if the
            // field is still unchanged, otherwise reread and retry, so concurrent adds are not
            // lost.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler oldHandler;
                EventHandler newHandler;
                do
                {
                    oldHandler = _changedEvent;
                    newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                } while (Interlocked.CompareExchange(ref _changedEvent, newHandler, oldHandler) != oldHandler);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler oldHandler;
                EventHandler newHandler;
                do
                {
                    oldHandler = _changedEvent;
                    // Delegate.Remove returns the list unchanged when the handler was never added.
                    newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                } while (Interlocked.CompareExchange(ref _changedEvent, newHandler, oldHandler) != oldHandler);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BeginCheckForUpdates()
        {
            // Only NotChecked or NoUpdateAvailable lets a check start; the switch to
            // CheckNotCompleted happens inside the lock, so a second caller arriving while a check
            // is pending returns without calling Run.
            lock (_statusDataLock)
            {
                if (_status != UpdateStatusInternal.NotChecked &&
                    _status != UpdateStatusInternal.NoUpdateAvailable)
                {
                    return;
                }
                
                _status = UpdateStatusInternal.CheckNotCompleted;
            }

            bool checkRepeat = _checkRepeatInterval != TimeSpan.Zero;
            // Runs outside the lock; the outcome is delivered to LoadCurrentStatus.
            UpdateChecker.Run(
                _configuration.UpdateLocation(),
                _configuration.ProductAssembly(),
                _configuration.ManifestUrl(),
                checkRepeat,
                _mockDelegatingHandler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateStatus CheckForUpdates()
        {
            // Handled is returned for every status except a pending check and a mandatory update.
            UpdateStatus status = UpdateStatus.Handled;

            bool execute = false;
            lock (_statusDataLock)
            {
                // Order of precedence: skip flag, then remind flag, then a stored error, then a
                // first check.
                if (UpdateChecker.SkipThisVersion)
                {
                    _status = UpdateStatusInternal.SkipThisVersion;
                }
                else if (UpdateChecker.RemindMe)
                {
                    _status = UpdateStatusInternal.RemindMeInProgress;
                }
                else if (_status == UpdateStatusInternal.CommunicationException)
                {
                    // The status is reset before the rethrow so the next call starts a fresh
                    // check; ExceptionDispatchInfo keeps the original stack trace.
                    _status = UpdateStatusInternal.NotChecked;
                    ExceptionDispatchInfo.Capture(_updateResult.Error()).Throw();
                }
                else if (_status == UpdateStatusInternal.NotChecked)
                {
                    execute = true;
                }
            }

            if (execute)
            {
                // Called outside the lock; BeginCheckForUpdates takes the lock itself and moves
                // NotChecked to CheckNotCompleted.
                BeginCheckForUpdates();
            }

            // Read after the lock is released: right after a check starts the value is normally
            // CheckNotCompleted, which reports CheckInProgress and shows a message;
            // NoUpdateAvailable, SkipThisVersion and RemindMeInProgress fall through with no
            // action.
            switch (_status)
            {
                case UpdateStatusInternal.CheckNotCompleted:
                    status = UpdateStatus.CheckInProgress;
                    if (_messageBoxes != null)
                        _messageBoxes.ShowMessageBox(LanguageSystem.GetText(LanguageSystem.GetCurrentLanguage(), 1096089602), LanguageSystem.GetText(LanguageSystem.GetCurrentLanguage(), 1096089601), MessageBoxButton.OK, MessageBoxImage.None);
                    else
                        _logger.DisplayDialog(LanguageSystem.GetText(LanguageSystem.GetCurrentLanguage(), 1096089601), LanguageSystem.GetText(LanguageSystem.GetCurrentLanguage(), 1096089602), MessageBoxButton.OK, MessageBoxImage.None);
                    break;
                case UpdateStatusInternal.UpdateMandatory:
                    status = UpdateStatus.Mandatory;
                    UpdatesReady(status);
                    break;
                case UpdateStatusInternal.UpdateAvailable:
                    UpdatesReady(status);
                    break;
            }

            return status;
        }

        void UpdateServices.IUpdateClient.AddStatusChangedHandler(EventHandler handler) => ChangedEvent += handler;

        void UpdateServices.IUpdateClient.RemoveStatusChangedHandler(EventHandler handler) => ChangedEvent -= handler;

        DelegatingHandler UpdateServices.IUpdateClient.WrapHandler(HttpMessageHandler innerHandler) => CreateMockDelegatingHandler(innerHandler);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IUpdateManager.UnblockRemindMe()
        {
            // Forcing NotChecked lets the guard in BeginCheckForUpdates start a new check even
            // from RemindMeInProgress or SkipThisVersion.
            _status = UpdateStatusInternal.NotChecked;
            BeginCheckForUpdates();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCurrentStatus(UpdateResult updateResult)
        {
            // Mapping: an error gives CommunicationException, an available update gives
            // UpdateMandatory or UpdateAvailable, and no update or a null result gives
            // NoUpdateAvailable.
            lock (_statusDataLock)
            {
                _updateResult = updateResult;
                if (_updateResult != null)
                {
                    if (_updateResult.Error() != null)
                    {
                        _status = UpdateStatusInternal.CommunicationException;
                    }
                    else if (_updateResult.UpdateAvailable())
                    {
                        _status = _updateResult.IsUpdateMandatoryAndCanBeApplied() ? UpdateStatusInternal.UpdateMandatory : UpdateStatusInternal.UpdateAvailable;
                    }
                    else
                    {
                        _status = UpdateStatusInternal.NoUpdateAvailable;
                    }
                }
                else
                {
                    _status = UpdateStatusInternal.NoUpdateAvailable;
                }
            }

            // Repeats only while no update was found; with a 30 minute interval and
            // NoUpdateAvailable, BeginCheckForUpdates runs again 30 minutes later. After an error
            // the repeat finds CommunicationException and returns until CheckForUpdates resets the
            // status.
            if (_checkRepeatInterval != TimeSpan.Zero &&
                _status != UpdateStatusInternal.UpdateAvailable && _status != UpdateStatusInternal.UpdateMandatory)
            {
                // ContinueWith runs RepeatCheck whatever the delay task's outcome; nothing keeps a
                // reference to it.
                Task.Delay(_checkRepeatInterval).ContinueWith(RepeatCheck);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _updateDirectoryWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // Any deletion matching the filter tears the watcher down and notifies subscribers.
            if (e.ChangeType == WatcherChangeTypes.Deleted)
            {
                DisposeWatcher();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            // Looks only at attributes declared on the assembly itself and returns the first
            // match, or null when there is none.
            var attributes = assembly.GetCustomAttributes(typeof(T), false);
            if (attributes.Length == 0)
                return null;

            return attributes[0] as T;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeWatcher()
        {
            // Events are switched off and the handler detached before Dispose, so no further
            // Deleted callbacks reach this instance.
            _updateDirectoryWatcher.EnableRaisingEvents = false;
            _updateDirectoryWatcher.Deleted -= _updateDirectoryWatcher_Deleted;
            _updateDirectoryWatcher.Dispose();
            _updateDirectoryWatcher = null;
            // The null-conditional call reads the delegate once, so it may run with no
            // subscribers.
            _changedEvent?.Invoke(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdatesReady(UpdateStatus status)
        {
            // Mandatory updates call RevokeBlockRemindMe and optional ones UnblockRemindMe, before
            // the UpdateChecker flags below are read.
            if (status == UpdateStatus.Mandatory)
            {
                UpdateChecker.RevokeBlockRemindMe();
            }
            else
            {
                UpdateChecker.UnblockRemindMe();
            }

            lock (_statusDataLock)
            {
                if (UpdateChecker.SkipThisVersion)
                {
                    _status = UpdateStatusInternal.SkipThisVersion;
                    return;
                }

                if (UpdateChecker.RemindMe)
                {
                    _status = UpdateStatusInternal.RemindMeInProgress;
                    return;
                }

                // The flag is consumed here: once it has been reset to false, a later call without
                // skip or remind falls through to UpdateAvailable.
                if (UpdateChecker.UpdateMandatoryInformationShow)
                {
                    _status = UpdateStatusInternal.UpdateMandatory;
                    UpdateChecker.UpdateMandatoryInformationShow = false;
                    return;
                }

                // Reached only when neither skip, remind nor the mandatory notice applies.
                _status = UpdateStatusInternal.UpdateAvailable;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ValidateProductSettings(Assembly assembly)
        {
            var companyAttribute = GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly);
            // Null, empty and whitespace-only company names all fail; the message comes from the
            // AutoUpdate settings.
            if (string.IsNullOrWhiteSpace(companyAttribute?.Company))
            {
                throw new ProductSettingsException(AutoUpdate.Settings.Default.ProductSettings_AssemblyCompanyNotSet);
            }

            var titleAttribute = GetAssemblyAttribute<AssemblyTitleAttribute>(assembly);
            if (string.IsNullOrWhiteSpace(titleAttribute?.Title))
            {
                throw new ProductSettingsException(AutoUpdate.Settings.Default.ProductSettings_AssemblyTitleNotSet);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RepeatCheck(Task task)
        {
            // The delay task itself is ignored; the guard in BeginCheckForUpdates decides whether
            // a check actually starts.
            BeginCheckForUpdates();
        }
    }
}
