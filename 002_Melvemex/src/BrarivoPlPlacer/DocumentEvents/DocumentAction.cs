namespace Melvemex.MiriNor.Shared.Revit.BL.General.SafeDocument
{
    /// <summary>
    /// How a document was written when SaveAsNotifier reports it: a plain save of the same file or
    /// a save under a new name.
    /// </summary>
    public enum DocumentAction
    {
        Save = 0,
        SaveAs = 1
    }
}
