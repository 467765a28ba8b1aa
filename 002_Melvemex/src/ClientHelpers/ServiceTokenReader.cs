using ServiceLocation;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using System.Runtime.CompilerServices;

namespace ClientHelpers
{
    /// <summary>
    /// Reads two strings from services resolved from the container.
    /// </summary>
    public static class ServiceTokenReader
    {
        /// <summary>
        /// The value comes from the same service that gates startup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAccessToken()
        {
            return ServiceRegistryProvider.GetInstance()
.GetService<SignIn.ISignInSession>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.GetAccessToken();
        }

        /// <summary>
        /// The value comes from the rule-check service.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NEGPHEGMEOKDFEBEMMCGOILOPCIEOKLOFPPK()
        {
            return ServiceRegistryProvider.GetInstance()
.GetService<KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ.JHJJLENGAGCJLIECOKHDAKIHAFCCNLEMNEHM>(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718))
.AKMHJMIAEKNLLEFDJAOJMHHHPHAJMLGBNAKF();
        }
    }
}
