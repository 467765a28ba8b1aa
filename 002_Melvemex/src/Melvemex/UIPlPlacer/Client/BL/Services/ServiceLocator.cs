using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

namespace Melvemex.UIPlPlacer.Client.BL.Services
{
    /// <summary>
    /// The add-in's keyed service registry as the client's menus reach it: what is registered
    /// under a key in the one GOHLLIOH….ServiceRegistry instance is resolved here.
    /// </summary>
    public sealed class ServiceLocator
    {
        private static readonly ServiceLocator Locator = new ServiceLocator();

        private ServiceLocator()
        {
        }

        public static ServiceLocator GetInstance() => Locator;

        /// <summary>The service registered for <typeparamref name="T"/> under the key; none registered throws KeyNotFoundException.</summary>
        public T Resolve<T>(string key) => ServiceRegistry.Instance().Resolve<T>(key);
    }
}
