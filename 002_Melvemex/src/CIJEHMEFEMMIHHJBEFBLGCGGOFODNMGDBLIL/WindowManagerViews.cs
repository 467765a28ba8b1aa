using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Melvemex.UIPlPlacer.Client.UL.ViewModels;

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    // The dialogs the window manager (AddInWindowManager) shows: their XAML beside this file binds them to
    // the view model the manager sets as DataContext; a view model's DialogResult closes the
    // window (WindowBehavior.DialogResult). Window events that the view models take as commands
    // are handed on here.

    /// <summary>The main "Product Line Placer" form (MainFormViewModel).</summary>
    public partial class MainFormUI : Window
    {
        public MainFormUI()
        {
            InitializeComponent();
        }

        private MainFormViewModel Model => (MainFormViewModel)DataContext;

        private void OnLoaded(object sender, RoutedEventArgs e) =>
            Model.LoadedCommand.Execute(new Size(SelectorGrid.ActualWidth, SelectorGrid.ActualHeight));

        private void OnClosing(object sender, CancelEventArgs e) => Model.ClosingCommand.Execute(e);

        private void OnSelectorGridSizeChanged(object sender, SizeChangedEventArgs e) => Model.SizeChangedCommand.Execute(e);

        private void OnSelectorHeaderLoaded(object sender, RoutedEventArgs e)
        {
            var header = (FrameworkElement)sender;
            ((SelectorControlViewModel)header.DataContext).HeaderLoadedCommand.Execute(new Size(header.ActualWidth, header.ActualHeight));
        }

        private void OnSelectorHeaderSizeChanged(object sender, SizeChangedEventArgs e) =>
            ((SelectorControlViewModel)((FrameworkElement)sender).DataContext).HeaderSizeChangedCommand.Execute(e);
    }

    /// <summary>The schedules dialog (SchedulesViewModel).</summary>
    public partial class SchedulesUI : Window
    {
        public SchedulesUI()
        {
            InitializeComponent();
        }
    }

    /// <summary>The settings dialog (SettingsViewModel); the password box hands its secure password to the view model.</summary>
    public partial class SettingsUI : Window
    {
        public SettingsUI()
        {
            InitializeComponent();
        }

        private void OnProxyPasswordChanged(object sender, RoutedEventArgs e) =>
            ((SettingsViewModel)DataContext).ProxyPasswordChangedCommand.Execute(ProxyPasswordBox.SecurePassword);
    }

    /// <summary>The tags dialog (TagsViewModel).</summary>
    public partial class TagsUI : Window
    {
        public TagsUI()
        {
            InitializeComponent();
        }
    }

    /// <summary>The connection options dialog (NodeSolverViewModels.ConnectionOptionsViewModel): OK closes it with a true result.</summary>
    public partial class ConnectionOptionsUI : Window
    {
        public ConnectionOptionsUI()
        {
            InitializeComponent();
        }

        private void OnOk(object sender, RoutedEventArgs e) =>
            ((Melvemex.Apps.PresentationFramework.MVVM.BaseViewModel)DataContext).DialogResult = true;
    }
}

namespace NodeSolverViewModels
{
    /// <summary>
    /// View model of the connection options dialog (AddInWindowManager.ConnectionOptionView). Nothing in the
    /// tree reads a member of it besides the dialog result.
    /// </summary>
    public class ConnectionOptionsViewModel : Melvemex.Apps.PresentationFramework.MVVM.BaseViewModel
    {
    }
}
