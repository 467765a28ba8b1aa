using System.Windows;

using System.Windows.Controls;

namespace AppsCustomBA.Views
{
    /// <summary>
    /// Interaction logic for BaseView.xaml
    /// </summary>
    public partial class BaseView : Window
    {
        /// <summary>
        /// Main window; the screens are swapped into the "AppsRegions" region, which BaseViewModel
        /// fills first.
        /// </summary>
        public BaseView()
        {
            InitializeComponent();
        }
    }
}
