using System;
using System.Net.Http;

namespace UpdateServices
{
    internal interface IUpdateNotifier
    {
        void NotifyUpdate(string name, string data, Version currentVersion, Version newVersion);
    }

    internal interface IUpdateScheduler
    {
        void CheckForUpdates();
    }

    public interface IUpdateService
    {
        event EventHandler StatusChanged;

        /// <summary>
        /// The handler is built around an inner handler and becomes part of an HttpClient pipeline.
        /// </summary>
        DelegatingHandler CreateHandler(HttpMessageHandler innerHandler);
        Melvemex.AutoUpdate.UpdateStatus GetStatus();
    }
}
