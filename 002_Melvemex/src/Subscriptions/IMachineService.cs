namespace Subscriptions
{
    /// <summary>
    /// Machine registrations of a subscription on the licence service (implemented by
    /// MachineService); nothing calls them through this type.
    /// </summary>
    internal interface IMachineService
    {
    }
}
