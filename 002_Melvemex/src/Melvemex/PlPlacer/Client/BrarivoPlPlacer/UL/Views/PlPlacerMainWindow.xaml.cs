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

        /// <summary>An action in the browser goes to the view model, which hands it to the content client service.</summary>
        private void OnBrowserActionClick(object sender, global::PlPlacer.ActionClickEventArgs e)
        {
            ((Melvemex.UIPlPlacer.Client.UL.ViewModels.AlviNixBrowserViewModel)DataContext).PerformActionCommand.Execute(e);
        }
    }
}
