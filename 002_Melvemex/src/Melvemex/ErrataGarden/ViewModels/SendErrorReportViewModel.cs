/*
 * Backs the dialog that asks the user whether to send an error report. The constructor resolves
 * the localized captions once, sets the screenshot and email checkboxes to their defaults, and
 * wires two commands. One command opens the report content through ErrorReportDialogService; the
 * other records acceptance by setting DialogResult to true. GetUserCommentForReport treats a
 * comment equal to the localized placeholder DefaulUserComment as empty, so the placeholder is not
 * reported as the user's text.
 */
using Commands;
using EncodedStrings;
using ErrorReporting;
using Localization;
using Melvemex.Apps.PresentationFramework.MVVM;
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Melvemex.ErrataGarden.ViewModels
{
	public partial class SendErrorReportViewModel : BaseViewModel
	{
		public SendErrorReportViewModel()
		{
			// Both values go through the notifying setters, so PropertyChanged is raised for both
			// during construction.
			this.SendScreenshot = true;
			this.IncludeEmailAddress = false;
			// Both commands are bound to private methods of this view model; the second
			// RelayCommand argument is passed as null.
			this._sendErrorReportCommand = new RelayCommand(new Action(this.SendErrorReport), null);
			this._openErrorReportCommand = new RelayCommand(new Action(this.OpenErrorReport), null);
			this._sendScreenshotCaption = LanguageTexts.GetText(1162280964);
			this._sendErrorReportCaption = LanguageTexts.GetText(1162280963);
			this._dontSendErrorReportCaption = LanguageTexts.GetText(1162280961);
			this._apologizeText = LanguageTexts.GetText(1162280965);
			this._includeEmailAddressCaption = LanguageTexts.GetText(1162280970);
			// The localized details text must contain at least two '#' separators. Its parts
			// become the text before the link, the link text and the text after it: "See #the
			// report# for details" gives "See ", "the report" and " for details". With fewer
			// parts, array[2] throws IndexOutOfRangeException; any extra parts are dropped.
			string[] array = LanguageTexts.GetText(1162280966).Split(new char[]
			{
				'#'
			});
			this._errorReportDetails1 = array[0];
			this._errorReportDetailsLink = array[1];
			this._errorReportDetails2 = array[2];
			this._userExplanationCaption = LanguageTexts.GetText(1162280967);
		}

		public string ApologizeText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._apologizeText;
			}
		}

		public string ApplicationName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._applicationName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._applicationName = value;
			}
		}

		/// <summary>
		/// Read from LanguageTexts on every access rather than cached.
		/// </summary>
		public string DefaulUserComment
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return LanguageTexts.GetText(1162280968);
			}
		}

		public string DontSendErrorReportCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._dontSendErrorReportCaption;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._dontSendErrorReportCaption = value;
				this.RaisePropertyChanged(StringStore.Get(202666));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetUserCommentForReport()
		{
			// Compares with string.Equals, which is ordinal and case-sensitive. The untouched
			// placeholder yields string.Empty and any other text is returned as is. A comment that
			// was never set returns null, because Equals(null) is false.
			if (!this.DefaulUserComment.Equals(this._userCommment))
			{
				return this._userCommment;
			}
			return string.Empty;
		}

		public string ErrorReportDetails1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._errorReportDetails1;
			}
		}

		public string ErrorReportDetails2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._errorReportDetails2;
			}
		}

		public string ErrorReportDetailsLink
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._errorReportDetailsLink;
			}
		}

		public bool IncludeEmailAddress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._includeEmailAddress;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._includeEmailAddress = value;
				// Each notifying setter stores the value before raising PropertyChanged, so
				// handlers read the new value.
				this.RaisePropertyChanged(StringStore.Get(202722));
			}
		}

		public string IncludeEmailAddressCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._includeEmailAddressCaption;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._includeEmailAddressCaption = value;
				this.RaisePropertyChanged(StringStore.Get(202764));
			}
		}

		public RelayCommand OpenErrorReportCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._openErrorReportCommand;
			}
		}

		public string SendErrorReportCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._sendErrorReportCaption;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sendErrorReportCaption = value;
				this.RaisePropertyChanged(StringStore.Get(202820));
			}
		}

		public RelayCommand SendErrorReportCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._sendErrorReportCommand;
			}
		}

		public bool SendScreenshot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._sendScreenshot;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sendScreenshot = value;
				this.RaisePropertyChanged(StringStore.Get(202868));
			}
		}

		public string SendScreenshotCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._sendScreenshotCaption;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sendScreenshotCaption = value;
				this.RaisePropertyChanged(StringStore.Get(202900));
			}
		}

		public string UserComment
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._userCommment;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._userCommment = value;
				this.RaisePropertyChanged(StringStore.Get(202946));
			}
		}

		public string UserExplanationCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._userExplanationCaption;
			}
		}

		public override string WindowTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Uses the same LanguageTexts id as ErrorReportContentViewModel.WindowTitle,
				// formatted with ApplicationName.
				return LanguageTexts.GetText(1162280969, this.ApplicationName);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenErrorReport()
		{
			// Passes only the application name; the service is reached through its static
			// Instance.
			ErrorReportDialogService.Instance.ShowErrorReportContent(this.ApplicationName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendErrorReport()
		{
			// Nothing is uploaded here; the method only records a true DialogResult on
			// BaseViewModel for whatever reads the dialog's outcome.
			base.DialogResult = new bool?(true);
		}

		/// <summary>
		/// These readonly fields are filled once in the constructor; the mutable caption fields
		/// below have notifying setters.
		/// </summary>
		private readonly string _apologizeText;

		private readonly string _errorReportDetails1;

		private readonly string _errorReportDetails2;

		private readonly string _errorReportDetailsLink;

		private readonly string _userExplanationCaption;

		private string _dontSendErrorReportCaption;

		private bool _includeEmailAddress;

		private string _includeEmailAddressCaption;

		private string _sendErrorReportCaption;

		private bool _sendScreenshot;

		private string _sendScreenshotCaption;

		private string _userCommment;

		private string _applicationName;
	}
}
