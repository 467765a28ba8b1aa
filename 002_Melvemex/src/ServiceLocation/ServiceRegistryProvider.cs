namespace ServiceLocation
{
    using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

    /// <summary>
    /// Entry to the keyed service registry; every caller gets the one registry instance, so what
    /// one part registers under a key another resolves.
    /// </summary>
    public static class ServiceRegistryProvider
    {
        public static ServiceRegistry GetInstance() => ServiceRegistry.Instance();
    }
}
