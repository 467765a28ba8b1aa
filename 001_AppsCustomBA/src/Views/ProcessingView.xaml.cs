using System.Windows.Controls;


namespace AppsCustomBA.Views
{
    /// <summary>
    /// Interaction logic for ProcessingView.xaml
    /// </summary>
    public partial class ProcessingView : UserControl
    {
        /// <summary>
        /// The view model is attached by Prism's ViewModelLocator, and creating it starts the
        /// planning of the chosen operation.
        /// </summary>
        public ProcessingView()
        {
            InitializeComponent();
        }
    }
}
