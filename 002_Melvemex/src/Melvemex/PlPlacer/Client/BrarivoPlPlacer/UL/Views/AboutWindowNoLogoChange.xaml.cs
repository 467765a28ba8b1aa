/*
 * Code-behind for a second variant of the About window. The constructor only runs
 * InitializeComponent, so all of its content is defined in XAML.
 */
using Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL;
using System.Windows;

namespace Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views
{
    /// <summary>
    /// Interaction logic for AboutWindowNoLogoChange.xaml
    /// </summary>
    public partial class AboutWindowNoLogoChange : Window
    {
        public AboutWindowNoLogoChange()
        {
            InitializeComponent();
        }
    }
}
