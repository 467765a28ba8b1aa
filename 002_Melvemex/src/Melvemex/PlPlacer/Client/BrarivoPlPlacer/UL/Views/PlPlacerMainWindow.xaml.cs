using Melvemex.Logger;
using Melvemex.AlviNixBrowser;
using Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL;

namespace Melvemex.PlPlacer.Client.BrarivoPlPlacer.UL.Views
{
    /// <summary>
    /// Interaction logic for PlPlacerMainWindow.xaml
    /// </summary>
    public partial class PlPlacerMainWindow : System.Windows.Window
    {
        /// <summary>
        /// Only loads the XAML, which hosts the content browser control; this constructor adds no
        /// setup of its own.
        /// </summary>
        public PlPlacerMainWindow()
        {
            InitializeComponent();
        }
    }
}
