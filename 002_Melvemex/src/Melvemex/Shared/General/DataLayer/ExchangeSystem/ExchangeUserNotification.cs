namespace Melvemex.Shared.General.DataLayer.ExchangeSystem
{
    /// <summary>
    /// A message for the user that a model reader adds to the caller's list (no member of it is
    /// read by the code in the tree yet).
    /// </summary>
    public class ExchangeUserNotification
    {
    }
}
