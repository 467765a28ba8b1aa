namespace ServiceConnection
{
    public interface IServiceConnection
    {
        string Endpoint { get; }

        /// <summary>
        /// The parent handle has the same type as the owner handles of the message box service.
        /// </summary>
        void Configure(string apiEndpoint, nint parent);
    }
}
