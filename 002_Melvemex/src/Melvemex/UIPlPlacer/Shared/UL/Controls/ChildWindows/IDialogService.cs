namespace Melvemex.UIPlPlacer.Shared.UL.Controls.ChildWindows
{
    /// <summary>Dialogs of the client's child windows.</summary>
    public interface IDialogService
    {
        /// <summary>Tells the user an error occurred, with the number to quote to support.</summary>
        void ShowErrorNumberDialog();
    }
}
