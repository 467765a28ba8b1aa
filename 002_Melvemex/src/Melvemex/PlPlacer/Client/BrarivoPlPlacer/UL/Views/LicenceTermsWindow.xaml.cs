/*
 * Code-behind for the licence terms window. Its content comes entirely from its XAML, loaded by
 * the InitializeComponent call in the constructor.
 */
using Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL;
using System.Windows;

namespace Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views
{
    /// <summary>
    /// Interaction logic for LicenceTermsWindow.xaml
    /// </summary>
    public partial class LicenceTermsWindow : Window
    {
        public LicenceTermsWindow()
        {
            InitializeComponent();
        }
    }
}
