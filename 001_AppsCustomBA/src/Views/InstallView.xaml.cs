using System.Windows.Controls;


namespace AppsCustomBA.Views
{
    /// <summary>
    /// Interaction logic for InstallView.xaml
    /// </summary>
    public partial class InstallView : UserControl
    {
        /// <summary>
        /// The view model is attached by Prism's ViewModelLocator; the controls here have no
        /// bindings, so the screen shows no model data.
        /// </summary>
        public InstallView()
        {
            InitializeComponent();
        }
    }
}
