using EncodedStrings;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ErrorReportViews
{
	public class SendErrorReportWindow : Window, IComponentConnector
	{
		internal Border UserCommentBorder;

		private bool _contentLoaded;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SendErrorReportWindow()
		{
			this.InitializeComponent();
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri(StringStore.Get(202506), UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId == 1)
			{
				this.UserCommentBorder = (Border)target;
				return;
			}
			this._contentLoaded = true;
		}
	}
}
