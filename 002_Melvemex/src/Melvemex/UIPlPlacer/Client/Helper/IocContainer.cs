using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

namespace Melvemex.UIPlPlacer.Client.Helper
{
    /// <summary>
    /// The add-in's keyed service registry as the content browser reaches it: ContainerName is the
    /// container key (1718) the add-in registers its services under in the one ServiceRegistry.
    /// </summary>
    public sealed class IocContainer
    {
        private static readonly IocContainer instance = new IocContainer();

        private IocContainer()
        {
        }

        public static string ContainerName => MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718);

        public static IocContainer Instance() => instance;

        /// <summary>The service registered for <typeparamref name="T"/> under the name; none registered throws KeyNotFoundException.</summary>
        public T Resolve<T>(string name) => ServiceRegistry.Instance().Resolve<T>(name);
    }
}
