/*
 * Code-behind for the About window. The constructor only calls InitializeComponent, which builds
 * the window's content and layout from its XAML.
 */
using Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL;
using System.Windows;
using System.Windows.Controls;

namespace Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
        }
    }
}
