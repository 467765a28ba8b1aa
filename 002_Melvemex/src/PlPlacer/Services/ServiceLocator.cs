using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

namespace PlPlacer.Services
{
    /// <summary>
    /// The add-in's keyed service registry as the dialogs and list items reach it: what is
    /// registered under a key in the one GOHLLIOH….ServiceRegistry instance is resolved here.
    /// </summary>
    public sealed class ServiceLocator
    {
        private static readonly ServiceLocator DefaultLocator = new ServiceLocator();

        private ServiceLocator()
        {
        }

        public static ServiceLocator GetDefault() => DefaultLocator;

        /// <summary>The service registered for <typeparamref name="T"/> under the key; none registered throws KeyNotFoundException.</summary>
        public T GetService<T>(string key) => ServiceRegistry.Instance().Resolve<T>(key);
    }
}
