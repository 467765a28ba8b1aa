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
        /// here are not bound to it.
        /// </summary>
        public MoreOptionsView()
        {
            InitializeComponent();
           
        }
    }
}
