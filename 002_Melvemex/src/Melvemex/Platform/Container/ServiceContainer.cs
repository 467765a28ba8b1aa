using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

namespace Melvemex.Platform.Container
{
    /// <summary>
    /// The add-in's keyed service registry as the readable command code reaches it; it is the one
    /// GOHLLIOH….ServiceRegistry instance every other part uses.
    /// </summary>
    public static class ServiceContainer
    {
        public static ServiceRegistry Instance() => ServiceRegistry.GetInstance();
    }

    /// <summary>Keys of the service registry.</summary>
    public static class ContainerKeys
    {
        /// <summary>The key everything of the add-in is registered under (the same hidden text the other parts pass).</summary>
        public static string Default => MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718);
    }
}
