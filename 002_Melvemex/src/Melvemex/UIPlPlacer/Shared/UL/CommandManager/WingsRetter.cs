using System;

namespace Melvemex.UIPlPlacer.Shared.UL.CommandManager
{
    /// <summary>Handles an exception caught in a client scope: it is written to the add-in's log under the scope's handle.</summary>
    public static class WingsRetter
    {
        public static void HandleException(string handle, Exception exception)
        {
            Melvemex.Core.Runtime.Log.Error(handle ?? typeof(WingsRetter).Name, exception);
        }
    }
}
