using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace AccessSection
{
    public partial class NotificationsSideMenuItemControl : UserControl, System.Windows.Markup.IComponentConnector
    {
        #region Private variables

        bool _contentLoaded; // Private Variable
        #endregion


        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;

            System.Uri resourceLocater = new System.Uri("Sections/ACCESS/Notifications/Controls/NotificationsSideMenuItemControl.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }// InitializeComponent

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }// System.Windows.Markup.IComponentConnector.Connect
    }
}
