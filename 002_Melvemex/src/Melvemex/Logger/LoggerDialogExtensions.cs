using System.Windows;

namespace Melvemex
{
    /// <summary>
    /// Shows a message to the user and keeps it in the log; kept apart from <see cref="ILogger"/>
    /// so the logger itself needs no WPF.
    /// </summary>
    public static class LoggerDialogExtensions
    {
        public static void DisplayDialog(this ILogger logger, string caption, string message, MessageBoxButton button, MessageBoxImage image)
        {
            logger.Info(caption, message);
            MessageBox.Show(message, caption, button, image);
        }
    }
}
