using HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA;

namespace PlPlacer.Dialogs
{
    /// <summary>The message-box service (Show with text, caption and buttons) as the dialogs resolve it.</summary>
    public interface IMessageBoxDialogService : IMessageBoxService
    {
    }
}
