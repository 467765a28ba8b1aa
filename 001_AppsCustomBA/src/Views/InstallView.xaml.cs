using System.Windows.Controls;


namespace AppsCustomBA.Views
{
    /// <summary>
    /// Interaction logic for InstallView.xaml
    /// </summary>
    public partial class InstallView : UserControl
    {
        /// <summary>
        /// The view model is attached by Prism's ViewModelLocator through the AutoWireViewModel
        /// attribute in the XAML, so no DataContext is set here.
        /// </summary>
        public InstallView()
        {
            InitializeComponent();
        }
    }
}
