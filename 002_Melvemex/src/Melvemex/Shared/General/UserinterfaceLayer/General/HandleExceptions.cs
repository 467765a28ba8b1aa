using System;

namespace Melvemex.Shared.General.UserinterfaceLayer.General
{
    /// <summary>
    /// Last stop of a caught exception the caller goes on after: it is written to the shared log.
    /// </summary>
    public static class HandleExceptions
    {
        public static void HandleException(Exception exception)
        {
            Melvemex.Core.Runtime.Log.Error(typeof(HandleExceptions).Name, exception);
        }
    }
}
