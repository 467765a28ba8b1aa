/*
 * Holds the text for a window that shows the error report. ApplicationName, ErrorLog and Profile
 * are plain settable strings, while ReportContent and WindowTitle are computed from them on every
 * read. None of the setters raise PropertyChanged, so a binding is not told when they change.
 */
using EncodedStrings;
using Localization;
using Melvemex.Apps.PresentationFramework.MVVM;
using System;
using System.Runtime.CompilerServices;

namespace Melvemex.ErrataGarden.ViewModels
{
	public class ErrorReportContentViewModel : BaseViewModel
	{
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

		public string CloseCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._closeCaption;
			}
		}

		public string ErrorLog
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._errorLog;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._errorLog = value;
			}
		}

		public string Profile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._profile;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._profile = value;
			}
		}

		public string ReportContent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Joins ErrorLog and Profile through a format string from StringStore, passing two
				// Environment.NewLine values as the middle arguments. A null log or profile
				// formats as empty text.
				return string.Format(StringStore.Get(202638), new object[]
				{
					this.ErrorLog,
					Environment.NewLine,
					Environment.NewLine,
					this.Profile
				});
			}
		}

		public override string WindowTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return LanguageTexts.GetText(1162280969, this.ApplicationName);
			}
		}

		public ErrorReportContentViewModel()
		{
			// Looked up once here; no setter exists, so it stays fixed for this instance.
			this._closeCaption = LanguageTexts.GetText(1162280962);
		}

		private string _applicationName;

		private readonly string _closeCaption;

		private string _errorLog;

		private string _profile;
	}
}
