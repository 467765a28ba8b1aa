namespace Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows
{
    /// <summary>Dialogs of the client's child windows.</summary>
    public interface IDialogService
    {
        /// <summary>Tells the user an error occurred.</summary>
        void ShowErrorNumberDialog();
    }
}
