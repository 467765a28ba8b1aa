using System;
using System.Runtime.InteropServices;

namespace Melvemex.Shared.General.NativeApi
{
    /// <summary>Windows loader calls the add-in makes before it uses its native libraries.</summary>
    public static class NativeApi
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr LoadLibrary(string fileName);
    }
}
