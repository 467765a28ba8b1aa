using System.Windows.Controls;

namespace AppsCustomBA.Views
{
    /// <summary>
    /// Interaction logic for GeneralMessageView.xaml
    /// </summary>
    public partial class GeneralMessageView : UserControl
    {
        /// <summary>
        /// The view model is attached by Prism's ViewModelLocator, and it builds its messages when
        /// it is constructed.
        /// </summary>
        public GeneralMessageView()
        {
            InitializeComponent();
        }
    }
}
