using AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;
using Melvemex.Platform.Container;

namespace Melvemex.ULPlPlacerSystem.Vendor
{
    /// <summary>Where the client's commands go: the web service the add-in's settings point it at.</summary>
    public sealed class CommandManager
    {
        private CommandManager()
        {
        }

        public static CommandManager Instance { get; } = new CommandManager();

        /// <summary>The web service address of the user settings store registered under the default container key.</summary>
        public string GetConnectionString() =>
            ServiceRegistry.Instance().Resolve<IUserSettingsStore>(ContainerKeys.Default).BKLBADFBFGBONDNJFCOIOPDEEAGLPJAFHKEEF();
    }
}
