using System;
using Melvemex.ErrataGarden.ViewModels;

namespace ErrorReporting
{
    /// <summary>The consent dialog of the error report and the window showing its content.</summary>
    internal interface IErrorReportDialogService
    {
        string GetErrorLog();

        string GetUserProfile();

        string GetUserProfileWithEmail();

        SendErrorReportViewModel ShowSendErrorReport(string applicationName, string errorLog, string userProfile, string emailAddress);

        void ShowErrorReportContent(string applicationName);

        void SetOwnerHandle(IntPtr ownerHandle);
    }
}
