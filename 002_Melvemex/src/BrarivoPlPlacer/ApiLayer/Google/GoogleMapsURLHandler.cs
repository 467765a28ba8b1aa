/*
 * Opens a fixed target through Process.Start, but only when the default value of a local-machine
 * registry subkey is a non-empty string. The obsolete overloads ignore their arguments and end up
 * calling the parameterless Open.
 */
using System;
using System.Diagnostics;
using BrarivoPlPlacer.Resources;

namespace BrarivoPlPlacer.ApiLayer.Google
{
    public class GoogleMapsUrlHandler : UrlHandler
    {
        [Obsolete]
        public bool Open(string text, string caption)
        {
            return Open();
        }

        public bool Open()
        {
            // A missing subkey makes the ?. chain yield null, which returns false. Otherwise the
            // result is true only when Process.Start returns a process object.
            if (!string.IsNullOrEmpty((string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringResources.Get(206730))?.GetValue(""))) return Process.Start(string.Format(StringResources.Get(206776), StringResources.Get(206800))) != null;
            return false;
        }

        [Obsolete]
        public bool Open(string text, string caption, IntPtr ownerHandle)
        {
            return Open(text, caption);
        }
    }
}
