using System;
using System.Net.Http;

namespace UpdateServices
{
    /// <summary>
    /// The update client as the startup and the web client call it (implemented by
    /// Melvemex.AutoUpdate.AutoUpdateManager, registered by the startup under key 1718): its status
    /// event, subscribed and unsubscribed, and the handler its requests go through.
    /// </summary>
    public interface IUpdateClient
    {
        /// <summary>Subscribes the handler to the update status event.</summary>
        void AddStatusChangedHandler(EventHandler handler);

        /// <summary>Unsubscribes the handler from the update status event.</summary>
        void RemoveStatusChangedHandler(EventHandler handler);

        /// <summary>Wraps the inner handler in the update client's own.</summary>
        DelegatingHandler WrapHandler(HttpMessageHandler innerHandler);
    }
}
