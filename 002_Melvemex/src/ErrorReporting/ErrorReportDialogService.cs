/*
 * Keeps one shared instance that shows two modal report windows and carries state from the first
 * to the second. ShowSendErrorReport stores the error log and user profile, and an email-extended
 * profile when an address is given. It creates the view model, keeps it in a field and returns it
 * after the send window closes. ShowErrorReportContent then reads that stored state, so it should
 * run after ShowSendErrorReport. Otherwise the log and profile it shows are null.
 */
#region " Atribut "

using System;
using System.Text;
using DialogCommon;
using ErrorReportViews;
using Melvemex.ErrataGarden.ViewModels;

#endregion

namespace ErrorReporting
{
	internal class ErrorReportDialogService :
		DialogServiceBase,
		IErrorReportDialogService,
		IDialogService
	{
		/// <summary>
		/// Created eagerly; the Instance getter also recreates it if the private setter ever leaves
		/// it null.
		/// </summary>
		private static IErrorReportDialogService
			_instance = new ErrorReportDialogService();

		/// <summary>
		/// Kept after the send window closes so ShowErrorReportContent can read the user's
		/// IncludeEmailAddress choice; null until the first ShowSendErrorReport call.
		/// </summary>
		private SendErrorReportViewModel _sendErrorReportViewModel;

		private String _errorLog;

		private String _userProfile;

		/// <summary>
		/// Written only when ShowSendErrorReport gets a nonempty address, so otherwise it keeps an
		/// earlier call's value or null.
		/// </summary>
		private String _userProfileWithEmail;

		private ErrorReportDialogService()
		{
		}

		public String GetErrorLog() => _errorLog;

		private void SetErrorLog(String value) => _errorLog = value;

		public static IErrorReportDialogService Instance
		{
			get => _instance ??=
				new ErrorReportDialogService();
			private set => _instance = value;
		}

		public String GetUserProfile() => _userProfile;

		private void SetUserProfile(String value) => _userProfile = value;

		public String GetUserProfileWithEmail() => _userProfileWithEmail;

		private void SetUserProfileWithEmail(String value) => _userProfileWithEmail = value;

		public SendErrorReportViewModel ShowSendErrorReport(
			String applicationName,
			String errorLog,
			String userProfile,
			String emailAddress)
		{
			// Null and empty count alike for the three required inputs; emailAddress may be empty.
			if (String.IsNullOrEmpty(applicationName))
			{
				throw new ArgumentNullException("applicationName");
			}

			if (String.IsNullOrEmpty(errorLog))
			{
				throw new ArgumentNullException("applicionVersion");
			}

			if (String.IsNullOrEmpty(userProfile))
			{
				throw new ArgumentNullException("revitVersion");
			}

			SetErrorLog(errorLog);

			SetUserProfile(userProfile);

			_sendErrorReportViewModel =
				new SendErrorReportViewModel
				{
					ApplicationName = applicationName
				};

			if (!String.IsNullOrEmpty(emailAddress))
			{
				var stringBuilder = new StringBuilder(2048);

				stringBuilder.AppendLine(GetUserProfile());
				stringBuilder.Append($"E-Mail Address: {emailAddress}");

				SetUserProfileWithEmail(stringBuilder.ToString());
			}

			var window1 = new SendErrorReportWindow
			{
				DataContext = _sendErrorReportViewModel
			};

			SetOwner(window1);

			// The window is listed in OpenWindows only while its modal loop runs; the finally
			// removes it even if ShowDialog throws.
			OpenWindows.Add(window1);

			try
			{
				window1.ShowDialog();
			}
			finally
			{
				OpenWindows.Remove(window1);
			}

			// The caller reads DialogResult and the user's choices from this view model.
			return _sendErrorReportViewModel;
		}

		public void ShowErrorReportContent(String applicationName)
		{
			if (String.IsNullOrEmpty(applicationName))
			{
				throw new ArgumentNullException("applicationName");
			}

			var contentViewModel = new ErrorReportContentViewModel
			{
				ErrorLog = GetErrorLog(),
				ApplicationName = applicationName
			};

			// The ?? false covers the case where no send window has been shown yet.
			if (_sendErrorReportViewModel?.IncludeEmailAddress ?? false)
			{
				contentViewModel.Profile = GetUserProfileWithEmail();
			}
			else
			{
				contentViewModel.Profile = GetUserProfile();
			}

			var window1 = new ErrorReportContentWindow
			{
				DataContext = contentViewModel
			};

			SetOwner(window1);

			OpenWindows.Add(window1);

			try
			{
				window1.ShowDialog();
			}
			finally
			{
				OpenWindows.Remove(window1);
			}
		}

		/// <summary>
		/// Only stores the handle in the base class's OwnerWindowHandle; ErrataGardenClientHandler
		/// calls it from its constructor.
		/// </summary>
		public void SetOwnerHandle(IntPtr ownerHandle) => OwnerWindowHandle = ownerHandle;
	}
}
