using System;

namespace VersionChecking
{
    public interface IVersionChecker
    {
        bool Check();

        /// <summary>
        /// Only the overload without arguments is not obsolete.
        /// </summary>
        [Obsolete]
        bool Check(string fileName, string appName);

        [Obsolete]
        bool Check(string fileName, string appName, IntPtr owner);
    }
}
