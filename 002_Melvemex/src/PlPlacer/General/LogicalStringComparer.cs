#nullable disable

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PlPlacer.General
{
    /// <summary>
    /// This comparer natural-sorts alphanumeric strings.
    /// <br/>Uses Win32 StrCmpLogicalW, available since Windows XP and Server 2003.
    /// </summary>
    public sealed class LogicalStringComparer : IComparer<string>
    {
        /// <summary> The single instance. </summary>
        private static readonly LogicalStringComparer instance = new LogicalStringComparer();

        /// <summary> Compares two strings the way Windows Explorer does. </summary>
        /// <param name="psz1">P 0.</param>
        /// <param name="psz2">P 1.</param>
        /// <returns>instance of <term name="langword">int</term>.</returns>
        [DllImport("shlwapi.dll", EntryPoint = "StrCmpLogicalW", CharSet = CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string psz1, string psz2);

        /// <summary> Hidden constructor. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LogicalStringComparer()
        {
            // Nothing
        }

        /// <summary> Gets the sort comparer. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogicalStringComparer GetInstance()
        {
            return instance;
        }

        /// <summary> Compares instances of String. </summary>
        /// <param name="x">The x to process.</param>
        /// <param name="y">The y to process.</param>
        /// <returns>The compare result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(string x, string y)
        {
            // Nulls and ordering rules are left to the shell function; the result follows its sign
            // convention, negative when x sorts first.
            return StrCmpLogicalW(x, y);
        }
    }
}
