/*
 * Constructs the to-do control and loads its XAML layout through InitializeComponent, which loads
 * it only once per instance.
 */
using Melvemex.Apps.PresentationFramework.MVVM;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace AccessSection
{
    /// <summary>
    /// Interaction logic for TodoControl.xaml
    /// </summary>
    public partial class TodoControl : UserControl
    {
        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TodoControl()
        {
            // Needed before any XAML content exists.
            InitializeComponent();
        }// TodoControl

        #endregion
    }
}
