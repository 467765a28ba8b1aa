using System.Windows.Controls;


namespace AppsCustomBA.Views
{
    /// <summary>
    /// Interaction logic for MoreOptionsView.xaml
    /// </summary>
    public partial class MoreOptionsView : UserControl
    {
        /// <summary>
        /// The view model is attached by Prism's ViewModelLocator; the scope and platform controls
        /// are bound to it with explicit updates, which its Apply and Cancel commands drive.
        /// </summary>
        public MoreOptionsView()
        {
            InitializeComponent();
           
        }
    }
}
