/*
 * Code-behind for SearchNotFullMatchWindow. Its constructor only loads the window's XAML-defined
 * content through InitializeComponent and does no other setup.
 */
using Melvemex.Logger;
using Melvemex.AlviNixBrowser;
using Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL;
using System.Windows;

namespace Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views
{
    /// <summary>
    /// Interaction logic for SearchNotFullMatchWindow.xaml
    /// </summary>
    public partial class SearchNotFullMatchWindow : Window
    {
        public SearchNotFullMatchWindow()
        {
            InitializeComponent();

        }
    }
}
