using System.Collections.Generic;
using System.Windows;

namespace Melvemex.SCBlocks.SCBLRevitContracts
{
    /// <summary>
    /// Messages for the user about one document: Show collects them under the document's title,
    /// Confirm shows what was collected for it in one message box and clears it.
    /// </summary>
    internal static class UserNotifications
    {
        private static readonly Dictionary<string, List<string>> Pending = new Dictionary<string, List<string>>();

        public static void Show(string title, string message)
        {
            lock (Pending)
            {
                List<string> messages;
                if (!Pending.TryGetValue(title ?? string.Empty, out messages))
                {
                    messages = new List<string>();
                    Pending[title ?? string.Empty] = messages;
                }
                messages.Add(message);
            }
        }

        public static void Confirm(string title)
        {
            List<string> messages;
            lock (Pending)
            {
                if (!Pending.TryGetValue(title ?? string.Empty, out messages))
                {
                    return;
                }
                Pending.Remove(title ?? string.Empty);
            }
            MessageBox.Show(string.Join("\n", messages), title, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
