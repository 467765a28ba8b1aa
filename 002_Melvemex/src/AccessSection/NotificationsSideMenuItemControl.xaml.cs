/*
 * Constructs the side-menu item control; its only work is loading the control's XAML layout
 * through InitializeComponent, defined in the other part of this partial class.
 */
using Melvemex.Apps.PresentationFramework.Controls;
using Melvemex.Apps.PresentationFramework.MVVM;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace AccessSection
{
    /// <summary>
    /// Interaction logic for NotificationsSideMenuItemControl.xaml
    /// </summary>
    public partial class NotificationsSideMenuItemControl : UserControl
    {
        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationsSideMenuItemControl()
        {
            // Must run before XAML-declared elements exist; a repeat call returns early.
            this.InitializeComponent();
        }// NotificationsSideMenuItemControl

        #endregion
    }
}
