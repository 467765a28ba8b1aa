namespace Melvemex.Apps.PresentationFramework.Controls.CircularProgressBar
{
    /// <summary>
    /// The control used to display the circular progress.
    /// </summary>
    public partial class CircularProgressBarView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CircularProgressBarView"/> class.
        /// </summary>
        public CircularProgressBarView()
        {
            // Builds the visual tree declared in the matching XAML file. The view model is
            // supplied through the data context.
            this.InitializeComponent();
        }
    }
}
