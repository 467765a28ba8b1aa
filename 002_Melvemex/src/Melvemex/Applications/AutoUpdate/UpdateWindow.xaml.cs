/*
 * Code-behind for the update window; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;

namespace Melvemex.Applications.AutoUpdate
{
    public partial class UpdateWindow : Window
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateWindow()
        {
            InitializeComponent();
        }
    }
}
