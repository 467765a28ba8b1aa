using System.Windows;

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    // The dialogs the window manager (AEMDLNKA…) shows for which the tree has no XAML: each is a
    // plain window bound to the view model the manager sets as its DataContext.

    /// <summary>The main "Product Line Placer" form (MainFormViewModel).</summary>
    public class MainFormUI : Window
    {
    }

    /// <summary>The schedules dialog (SchedulesViewModel).</summary>
    public class SchedulesUI : Window
    {
    }

    /// <summary>The settings dialog (SettingsViewModel).</summary>
    public class SettingsUI : Window
    {
    }

    /// <summary>The tags dialog (TagsViewModel).</summary>
    public class TagsUI : Window
    {
    }

    /// <summary>The connection options dialog (ANFKCOBB….LOIBPILL…).</summary>
    public class ConnectionOptionsUI : Window
    {
    }

    /// <summary>
    /// The content browser window (AlviNixBrowserViewModel), shown modeless on its own thread. The
    /// browser control it hosts (PlPlacerMainWindow's AlviNixBrowserControl) wraps a Windows Forms
    /// browser that is not in the tree.
    /// </summary>
    public class AlviNixBrowserUI : Window
    {
    }
}

namespace ANFKCOBBKHAONNJFHKIEBEOJIKBMPHHFKALN
{
    /// <summary>
    /// View model of the connection options dialog (AEMDLNKA….ConnectionOptionView). Nothing in the
    /// tree reads a member of it besides the dialog result.
    /// </summary>
    public class LOIBPILLOOCKGJAFPBKAFALCPGMICFBODAJC : Melvemex.Apps.PresentationFramework.MVVM.BaseViewModel
    {
    }
}
