using System.Windows.Controls;


namespace AppsCustomBA.Views
{
    /// <summary>
    /// Interaction logic for CloseProgramsView.xaml
    /// </summary>
    public partial class CloseProgramsView : UserControl
    {
        /// <summary>
        /// The view model is attached by Prism's ViewModelLocator; Continue checks the running
        /// programs again and goes on to ProcessingView once none blocks.
        /// </summary>
        public CloseProgramsView()
        {
            InitializeComponent();
        }
    }
}
