namespace Melvemex.Shared.General.BL.ComparerSystem
{
    /// <summary>
    /// How a comparison result is shown: Visible is a difference, Collapsed a group whose entries
    /// hold the details, NotVisible an equal pair.
    /// </summary>
    public enum EVisibility
    {
        Visible = 0,
        Collapsed = 1,
        NotVisible = 2
    }
}
