namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>Whether a helper opens its own transaction or runs in the caller's.</summary>
    public enum NewTransaction
    {
        No = 0,
        Yes = 1
    }
}
