using System;

using System.Runtime.CompilerServices;

using System.Collections.Generic;



namespace ExceptionPolicyConfiguration
{
    /// <summary>
    /// Sets up the plug-in's error handling: each listed exception type gets its own chain of
    /// handlers, and everything else falls through to the final catch-all entry.
    /// </summary>
    public class ExceptionPolicyConfigurator : ServiceConnection.ExceptionPolicyConfiguratorBase
    {
        /// <summary>
        /// Inlining is turned off so this method keeps its own frame and identity at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Configure(string hostName, IntPtr ownerWindowHandle)
        {
            // A zero handle is rejected before anything is registered, because the crash-reporting
            // handler in the last entry receives this handle as the window it belongs to. Throwing
            // here leaves the previous configuration untouched.
            if (ownerWindowHandle == IntPtr.Zero)
            {
                throw new ArgumentOutOfRangeException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16136));
            }
            // The entries seem to be listed from the most specific types to the most general, with
            // Exception last. If matching takes the first entry that fits, any entry placed after
            // the Exception entry would never be reached, so new types should be added above it.
            // Every entry uses PostHandlingAction.None. Most entries run the parameterless handler
            // first and then a handler that takes a delegate, so the shared first step happens
            // before the type-specific one.
            ExceptionManagement.ExceptionPolicies.RegisterPolicy(new ExceptionHandlingPolicies.ExceptionPolicy(GetPolicyName(), new List<ExceptionHandlingPolicies.ExceptionPolicyEntry>
            {
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(ServiceConnection.ServiceConnectionFailedException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleServiceConnectionError)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(ExceptionManagement.UnknownStandardException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleInvalidStandardWarning)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(Autodesk.Revit.Exceptions.ApplicationException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleRevitError)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(WebServiceExceptions.WebServiceException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleWebServiceError)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(WebServiceExceptions.UnsuccessfulResponseException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleHttpError)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(System.Net.Http.HttpRequestException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleHttpError)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(WebServiceExceptions.LicenseWebServiceException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleLicenseWarning)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.FDGOLPNEGKFCJAGCLGOHIJFPLIBGODLACMJK), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleLicenseWarning)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(SignInExceptions.TokenTimeInvalidException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleLicenseWarning)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(SignInExceptions.SignInException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleLicenseWarning)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(FHEMDNOEAIIGCBIJGEGAOEAPJDPOJHJLGAAH.JJDLBPFHONPCJIEEBFMFCHHNPLALFEADBJPG), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleLicenseWarning)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(WebServiceExceptions.OtherLicenseWebServiceException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleLicenseWarning)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(UpdateClientExceptions.UpdateClientException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleUpdateClientError)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(UpdateClientExceptions.OtherUpdateClientException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleOtherUpdateClientError)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof(UpdateClientExceptions.ConflictException), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrorHandler.AsyncExceptionHandler(HandleConflictError)
                }),
                new ExceptionHandlingPolicies.ExceptionPolicyEntry(typeof (Exception), Melvemex.ErrorHandler.Utils.PostHandlingAction.None, new List<ExceptionHandlers.IPolicyExceptionHandler>
                {
                    new Melvemex.ErrorHandler.MelvemexStandardHandler(),
                    new Melvemex.ErrataGarden.ExceptionHandler.ErrataGardenClientHandler(ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).AppName,
                        ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK.IUserSettingsStore>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).Version,
                        hostName, ownerWindowHandle, GetCrashReportInfo, ServiceLocation.ServiceRegistryProvider.GetInstance().GetService<CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718)).KKINPLDMPOLDHFKCHPJGBFCKPNKAOLNAIPDG(), GetUserEmailAddress, new HttpHandlers.ProxyErrorHandler(new HttpHandlers.ServiceErrorHandler(new HttpHandlers.InnerNetworkHandler())))
                })
            }));
        }

        /// <summary>
        /// Inlining is turned off here as well, so the constructor keeps its own frame at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionPolicyConfigurator()
        {
            // This call runs once for each new instance, before Configure can be called on it.
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }
    }
}
