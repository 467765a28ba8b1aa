using System;
using System.Windows;

using System.Windows.Controls;
using System.Windows.Input;
using AppsCustomBA.ViewModels;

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

        /// <summary>
        /// Closing the window (also through CancelCommand) ends the dispatcher loop via the view
        /// model, so the run can report its result to the engine.
        /// </summary>
        private void BaseView_Closed(object sender, EventArgs e)
        {
            ((BaseViewModel)DataContext).OnWindowClosed.Execute(null);
        }

        private void BaseView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((BaseViewModel)DataContext).OnMouseLeftButtonDown.Execute(null);
        }
    }
}
