// Stand-ins for the web API client's resource tables (WebApiServiceClient.2.cs): the service's resource and parameter
// names (LEGHBFBH…RAP), the evaluation and exchange resources and the placer's localization resources. Their
// resource files are not in the tree, so each text is a placeholder built from its name (see Placeholder.cs);
// the timeouts, which are numbers, are the shared default timeout.
using HiddenStrings;

namespace Melvemex.PlPlacer.DataLayer.Localization
{
    internal static class LEGHBFBHPKCFDNEAMLPKEDBAGBKGNRKIBRAP
    {
        internal static class GGMOBHAEHHNLGMLLBIPKECEOOEBJDBKNE
        {
            public static readonly string DDOFNJAKGIDBBFEFFBIBCGHEIFNGBGAKGFBK = Placeholder.Key(nameof(DDOFNJAKGIDBBFEFFBIBCGHEIFNGBGAKGFBK));
            public static readonly string EJAGGFJFBBNJIOEOIKAONINNKLPDFABFOONP = Placeholder.Key(nameof(EJAGGFJFBBNJIOEOIKAONINNKLPDFABFOONP));
            public static readonly string MCFGFACDNKEIAAAKKEJEOJJFACGILFJDNFG = Placeholder.Key(nameof(MCFGFACDNKEIAAAKKEJEOJJFACGILFJDNFG));
        }

        internal static class OEKFBJOFIFJNPOEMLFGNDCDHALEFCINHIBMP
        {
            public static readonly string CAPJNDIOCMCMHCDEGGAOEICFLAIGKMHIBLLG = Placeholder.Key(nameof(CAPJNDIOCMCMHCDEGGAOEICFLAIGKMHIBLLG));
            public static readonly string COBAJOJHAJPCDHPMMCHKGOCDMCFLBOIIJFKF = Placeholder.Key(nameof(COBAJOJHAJPCDHPMMCHKGOCDMCFLBOIIJFKF));
            public static readonly string EJAGGFJFBBNJIOEOIKAONINNKLPDFABFOONP = Placeholder.Key(nameof(EJAGGFJFBBNJIOEOIKAONINNKLPDFABFOONP));
            public static readonly string GAHOPOFEDACJKKPNHNCAHMBJPKJNJBILAHPI = Placeholder.Key(nameof(GAHOPOFEDACJKKPNHNCAHMBJPKJNJBILAHPI));
            public static readonly string HBHFDCOJAMFEHADDEMINONFLEJFIILMPINKA = Placeholder.Key(nameof(HBHFDCOJAMFEHADDEMINONFLEJFIILMPINKA));
            public static readonly string HBHGNNIEMOFODMPCFOBLLGLCLALLCBPOHFGA = Placeholder.Key(nameof(HBHGNNIEMOFODMPCFOBLLGLCLALLCBPOHFGA));
            public static readonly string IDGCMHMODMFLPNMFHNGLMGGADBAAMCOHJJG = Placeholder.Key(nameof(IDGCMHMODMFLPNMFHNGLMGGADBAAMCOHJJG));
            public static readonly string ILMCDEAOCJIPJHDFLMIGFDBPNMKFNLFJLOPO = Placeholder.Key(nameof(ILMCDEAOCJIPJHDFLMIGFDBPNMKFNLFJLOPO));
            public static readonly string NCHACOANNAGOLAJANEEEHMEKDPAENEEGANBB = Placeholder.Key(nameof(NCHACOANNAGOLAJANEEEHMEKDPAENEEGANBB));
            public static readonly string OICBNHDDPCFDHLAFDLABFJOLFOJCFHJAJBFO = Placeholder.Key(nameof(OICBNHDDPCFDHLAFDLABFJOLFOJCFHJAJBFO));
            public static readonly string OIOCJOBPHKDLINPEPABOMPPJPELNACLIPGDA = Placeholder.Key(nameof(OIOCJOBPHKDLINPEPABOMPPJPELNACLIPGDA));
            public static readonly string OPHFIGAOLAACBOLADHGLBONOEJNDLGJBHLAH = Placeholder.Key(nameof(OPHFIGAOLAACBOLADHGLBONOEJNDLGJBHLAH));
            public static readonly string PPIIIOEONGIGMIIBCGIINPKIFJBBIDPLGCMN = Placeholder.Key(nameof(PPIIIOEONGIGMIIBCGIINPKIFJBBIDPLGCMN));
        }
    }

    internal static class EvaluationResources
    {
        public static readonly string EvaluationHandlerClass_ResultInfoMessage = Placeholder.Key("EvaluationResources." + nameof(EvaluationHandlerClass_ResultInfoMessage));
        public static readonly string EvaluationUtilsClass_MessageFormat = Placeholder.Key("EvaluationResources." + nameof(EvaluationUtilsClass_MessageFormat));
        public static readonly string EvaluationUtilsClass_paraPositionInformationProPl = Placeholder.Key("EvaluationResources." + nameof(EvaluationUtilsClass_paraPositionInformationProPl));
        public static readonly string EvaluationUtilsClass_strEmcsModule = Placeholder.Key("EvaluationResources." + nameof(EvaluationUtilsClass_strEmcsModule));
        public static readonly int HttpTimeScaleFactorSmall = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;
        public static readonly int HttpTimeScaleFactorMedium = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;
        public static readonly int HttpTimeScaleFactorStolarge = ALDLExchangeSystem.Utils.HttpMethods.DefaultStopwatchTimeout;
    }

    internal static class ExchangeResources
    {
        public static readonly string HttpRemoteMessageHandler_ParameterResponseFileFormat = Placeholder.Key("ExchangeResources." + nameof(HttpRemoteMessageHandler_ParameterResponseFileFormat));
    }
}

namespace Melvemex.PlPlacer.Localization
{
    internal static class LocalizationResources
    {
        public static string GetValue(string key) => Placeholder.Key("LocalizationResources." + key);
    }
}
