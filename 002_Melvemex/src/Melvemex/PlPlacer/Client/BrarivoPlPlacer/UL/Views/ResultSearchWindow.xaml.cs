/*
 * Code-behind for the search results window. It has no logic of its own, and the constructor only
 * calls InitializeComponent to build the window from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL;
using System.Runtime.Remoting.Messaging;


namespace Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views
{
    /// <summary>
    /// Interaction logic for ResultSearchWindow.xaml
    /// </summary>
    public partial class ResultSearchWindow : Window
    {
        public ResultSearchWindow()
        {
            InitializeComponent();
        }
    }
}
