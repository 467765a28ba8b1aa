using System;
using System.Net.Http;

namespace Melvemex.AutoUpdate
{
    /// <summary>
    /// Handler the update checks go through when the update manager is debugged: the requests are
    /// answered by the given static handler instead of the update server.
    /// </summary>
    internal sealed class UpdateMockDelegatingHandler : DelegatingHandler
    {
        private readonly AutoUpdateManager _manager;

        public UpdateMockDelegatingHandler(AutoUpdateManager manager, HttpMessageHandler debugStaticHandler) : base(debugStaticHandler)
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }
    }
}
