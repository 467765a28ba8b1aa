using System;
using System.Net.Http;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Update check for the running add-in (implemented by AutoUpdateManager): the status of the
    /// last check, a change event and the handler that serves the update requests for debugging.
    /// </summary>
    public interface IAutoUpdateManager
    {
        event EventHandler ChangedEvent;

        UpdateStatus CheckForUpdates();

        DelegatingHandler CreateMockDelegatingHandler(HttpMessageHandler debugStaticHandler);
    }
}
