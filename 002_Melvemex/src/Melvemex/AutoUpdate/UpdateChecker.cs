using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Fetches the update manifest in the background and hands the result to the callback the
    /// update manager registered. The manifest is an XML "item" with the offered "version", the
    /// installer "url" (absolute, or relative to the manifest's folder) and an optional
    /// "mandatory" flag. Also keeps the user's answers to the update prompt (skip this version,
    /// remind me later) and whether the mandatory notice is still to be shown.
    /// </summary>
    internal static class UpdateChecker
    {
        private static Action<UpdateResult> _updateResultLoaded;

        public static ProductSettings ProductSettings { get; set; }

        public static ILogger Logger { get; set; }

        /// <summary>The user chose to skip the offered version.</summary>
        public static bool SkipThisVersion { get; internal set; }

        /// <summary>The user asked to be reminded later; no prompt is shown meanwhile.</summary>
        public static bool RemindMe { get; internal set; }

        /// <summary>Set when a check finds a mandatory update; cleared once its notice is shown.</summary>
        public static bool UpdateMandatoryInformationShow { get; set; }

        public static void SetUpdateResultLoadedCallback(Action<UpdateResult> callback)
        {
            _updateResultLoaded = callback;
        }

        /// <summary>Lifts a "remind me later" so the next check prompts again.</summary>
        public static void UnblockRemindMe()
        {
            RemindMe = false;
        }

        /// <summary>A mandatory update can be neither postponed nor skipped.</summary>
        public static void RevokeBlockRemindMe()
        {
            RemindMe = false;
            SkipThisVersion = false;
        }

        /// <summary>
        /// Starts one check; repeated checks are scheduled by the caller from the result.
        /// </summary>
        public static void Run(string updateLocation, Assembly productAssembly, string manifestUrl, bool checkRepeat, DelegatingHandler handler)
        {
            Task.Run(() => Check(updateLocation, productAssembly, manifestUrl, handler))
                .ContinueWith(t => _updateResultLoaded?.Invoke(t.Result), TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        internal static UpdateResult Check(string updateLocation, Assembly productAssembly, string manifestUrl, DelegatingHandler handler)
        {
            try
            {
                HttpMessageHandler messageHandler = handler;
                if (handler == null)
                {
                    messageHandler = new HttpClientHandler();
                }
                else if (handler.InnerHandler == null)
                {
                    handler.InnerHandler = new HttpClientHandler();
                }
                string manifest;
                using (var client = new HttpClient(messageHandler, handler == null))
                {
                    manifest = client.GetStringAsync(manifestUrl).GetAwaiter().GetResult();
                }
                UpdateResult result = Read(manifest, updateLocation, productAssembly.GetName().Version);
                AutoUpdateGlobals.ReleaseOrHotfixFileName = result.DownloadUrl()?.ToString();
                if (result.IsUpdateMandatoryAndCanBeApplied())
                {
                    UpdateMandatoryInformationShow = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger?.Error(typeof(UpdateChecker).Name, ex);
                return new UpdateResult(ex);
            }
        }

        internal static UpdateResult Read(string manifest, string updateLocation, Version installedVersion)
        {
            XElement item = XDocument.Parse(manifest).Root;
            var newVersion = new Version(((string)item.Element("version") ?? string.Empty).Trim());
            string url = (string)item.Element("url");
            Uri downloadUrl = string.IsNullOrWhiteSpace(url) ? null : new Uri(new Uri(updateLocation), url.Trim());
            bool mandatory = (bool?)item.Element("mandatory") ?? false;
            return new UpdateResult(installedVersion, newVersion, downloadUrl, mandatory);
        }
    }
}
