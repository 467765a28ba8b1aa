using System.Windows;

namespace BrarivoPlPlacer.StartWindow.Windows
{
    /// <summary>
    /// MessageBoxWindow
    /// </summary>
    public partial class MessageBoxWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the MessageBoxWindow class.
        /// </summary>
        public MessageBoxWindow()
        {
            InitializeComponent();
        }
    }
}
