using System.Windows;

namespace Melvemex.UIPlPlacer.Client.UL.Messages
{
    /// <summary>Message boxes of the client, with buttons and image.</summary>
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string text, string caption, MessageBoxButton buttons, MessageBoxImage image);
    }
}
