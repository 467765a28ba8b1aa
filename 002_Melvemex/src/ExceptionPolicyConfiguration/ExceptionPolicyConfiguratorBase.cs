using System;
using System.Windows;

namespace ServiceConnection
{
    /// <summary>
    /// The exception-policy configurator as the startup sees it (ExceptionPolicyConfigurator): the loader calls
    /// Configure(revitVersion, hwnd) and registers it under key 1718; catch blocks hand their
    /// exception to the policy named by GetPolicyName.
    /// </summary>
    public interface IExceptionPolicyConfigurator
    {
        void Configure(string hostName, IntPtr ownerWindowHandle);

        /// <summary>The name of the policy Configure registers.</summary>
        string GetPolicyName();
    }

    /// <summary>
    /// Base of the exception-policy configurator: the policy name and the callbacks the policy
    /// entries run for each exception type. The per-type message texts are not in the tree; each
    /// callback shows the exception's own message in a message box over Revit's window (the
    /// message-box service the loader registers), or writes it to the log when none is registered.
    /// </summary>
    public abstract class ExceptionPolicyConfiguratorBase : IExceptionPolicyConfigurator
    {
        public abstract void Configure(string hostName, IntPtr ownerWindowHandle);

        /// <summary>The policy is named after the configurator class.</summary>
        public string GetPolicyName()
        {
            return GetType().FullName;
        }

        protected void HandleServiceConnectionError(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void HandleInvalidStandardWarning(Exception exception) => ShowError(exception, MessageBoxImage.Warning);

        protected void HandleRevitError(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void HandleWebServiceError(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void HandleHttpError(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void HandleLicenseWarning(Exception exception) => ShowError(exception, MessageBoxImage.Warning);

        protected void HandleUpdateClientError(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void HandleOtherUpdateClientError(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        protected void HandleConflictError(Exception exception) => ShowError(exception, MessageBoxImage.Error);

        /// <summary>Extra report data for the crash reporter; the tree gives none.</summary>
        protected string GetCrashReportInfo() => string.Empty;

        /// <summary>The user's e-mail address for the crash report; the sign-in session exposes none.</summary>
        protected string GetUserEmailAddress() => string.Empty;

        private static void ShowError(Exception exception, MessageBoxImage image)
        {
            string caption;
            HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider messageBox;
            try
            {
                caption = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).AppName;
                messageBox = ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            }
            catch (Exception)
            {
                caption = null;
                messageBox = null;
            }

            if (messageBox == null)
            {
                Melvemex.Core.Runtime.Log.Error(typeof(ExceptionPolicyConfiguratorBase).Name, exception.ToString());
                return;
            }

            messageBox.ShowMessageBox(exception.Message, caption, MessageBoxButton.OK, image);
        }
    }

    /// <summary>A failure of the service connection (routed to its own entry of the exception policy).</summary>
    public class ServiceConnectionFailedException : Exception
    {
    }
}
