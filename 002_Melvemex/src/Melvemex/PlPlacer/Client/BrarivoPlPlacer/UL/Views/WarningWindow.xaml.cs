/*
 * Code-behind for WarningWindow. The window's content comes entirely from its XAML, which
 * InitializeComponent loads in the constructor.
 */
using System.Web;
using System.Web.UI;
using System.Windows;
using System.Windows.Controls;
using Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL;

namespace Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views
{
    /// <summary>
    /// Interaction logic for WarningWindow.xaml
    /// </summary>
    public partial class WarningWindow : Window
    {
        public WarningWindow()
        {
            InitializeComponent();
        }


    }
}
