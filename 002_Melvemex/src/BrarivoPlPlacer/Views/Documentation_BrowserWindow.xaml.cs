namespace BrarivoPlPlacer.Views
{
    /// <summary>The window the remote documentation is shown in.</summary>
    public partial class Documentation_BrowserWindow : System.Windows.Window
    {
        public Documentation_BrowserWindow()
        {
            InitializeComponent();
        }
    }
}
