namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Lets the update dialog restart a check that "remind me later" put on hold.
    /// </summary>
    internal interface IUpdateManager
    {
        void UnblockRemindMe();
    }
}
