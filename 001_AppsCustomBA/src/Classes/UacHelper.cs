using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace AppsCustomBA.Classes
{
    /// <summary>
    /// Tells whether the running process has an elevated (administrator) token.
    /// </summary>
    public static class UacHelper
    {
        private const uint TOKEN_QUERY = 0x0008;

        // TOKEN_INFORMATION_CLASS.TokenElevation
        private const int TokenElevation = 20;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(IntPtr tokenHandle, int tokenInformationClass, out int tokenInformation, int tokenInformationLength, out int returnLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// True when the process token is elevated. Before Windows Vista there is no UAC, so
        /// membership of the Administrators role decides. Throws when the token cannot be read.
        /// </summary>
        public static bool IsProcessElevated
        {
            get
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6)
                {
                    return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                }

                IntPtr tokenHandle;
                if (!OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_QUERY, out tokenHandle))
                {
                    throw new ApplicationException("Could not get process token.", new Win32Exception(Marshal.GetLastWin32Error()));
                }
                try
                {
                    int elevation;
                    int returnLength;
                    if (!GetTokenInformation(tokenHandle, TokenElevation, out elevation, sizeof(int), out returnLength))
                    {
                        throw new ApplicationException("Could not get token elevation.", new Win32Exception(Marshal.GetLastWin32Error()));
                    }
                    return elevation != 0;
                }
                finally
                {
                    CloseHandle(tokenHandle);
                }
            }
        }
    }
}
