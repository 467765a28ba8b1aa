using System.Windows.Controls;


namespace AppsCustomBA.Views
{
    /// <summary>
    /// Interaction logic for ProcessAbortedView.xaml
    /// </summary>
    public partial class ProcessAbortedView : UserControl
    {
        /// <summary>
        /// The view model is attached by Prism's ViewModelLocator, and it builds its message when
        /// it is constructed.
        /// </summary>
        public ProcessAbortedView()
        {
            InitializeComponent();
        }
    }
}
