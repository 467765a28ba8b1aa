#nullable disable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using ArgumentGuard = ArgumentGuards.Guard;

namespace PlPlacer.General
{
    /// <summary> String common extensions. </summary>
    public static class StringExtensions
    {
        /// <summary> Replace using the specified string comparison. </summary>
        /// <param name="source">The source to process.</param>
        /// <param name="oldValue">The string to replace.</param>
        /// <param name="newValue">Destination string.</param>
        /// <param name="comparison">The string comparison.</param>
        /// <returns>The new string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Replace(this string source, string oldValue, string newValue, StringComparison comparison)
        {
            var sb = new System.Text.StringBuilder();

            var previousIndex = 0;
            // Empty oldValue makes IndexOf return 0 each time with no progress, so the loop never
            // ends; callers must pass non-empty text.
            var index = source.IndexOf(oldValue, comparison);
            while (index != -1)
            {
                sb.Append(source.Substring(previousIndex, index - previousIndex));
                sb.Append(newValue);
                // Searching resumes after the match, so replacements are not rescanned and
                // overlaps count once, e.g. "aaa" with "aa" replaced once.
                index += oldValue.Length;

                previousIndex = index;
                index = source.IndexOf(oldValue, index, comparison);
            }

            sb.Append(source.Substring(previousIndex));

            return sb.ToString();
        }
    }

    /// <summary> Conversions between UNC paths and mapped network drive paths. </summary>
    public static class UncPathHelper
    {
        /// <summary> Level of the UNIVERSAL_NAME_INFO structure. </summary>
        private const int UniversalNameInfoLevel = 1;
        /// <summary> ERROR_MORE_DATA. </summary>
        private const int ErrorMoreData = 234;
        /// <summary> ERROR_BAD_DEVICE. </summary>
        private const int ErrorBadDevice = 1200;
        /// <summary> ERROR_NO_NET_OR_BAD_PATH. </summary>
        private const int ErrorNoNetOrBadPath = 1203;
        /// <summary> ERROR_NOT_CONNECTED. </summary>
        private const int ErrorNotConnected = 2250;

        /// <summary>
        /// Gets the paths on the mapped network drives of the provided <paramref name="path"/>.
        /// <br/>Returns the path itself if it is not a UNC path.
        /// </summary>
        /// <param name="path">Path to convert.</param>
        /// <returns>The converted paths. Never returns <term name="langword">null</term>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="path"/> is <term name="langword">null</term>.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetMappedDrivePaths(string path)
        {
            ArgumentGuard.NotNull(path, nameof(path));
            List<string> paths = new List<string>(1);
            if (IsUncPath(path))
            {
                foreach (DriveInfo dI in DriveInfo.GetDrives())
                {
                    if (dI.IsReady && (DriveType.Network == dI.DriveType))
                    {
                        // Backslashes come off the drive name so WNetGetConnection gets a device
                        // form like "Z:".
                        string drive = dI.Name.Replace(@"\", string.Empty);
                        StringBuilder uncPath = new StringBuilder();
                        // The buffer size is passed by ref; a longer share name makes the call
                        // fail and that drive is skipped.
                        int uncPathLength = 256;
                        uncPath.Capacity = uncPathLength;
                        // The prefix check is case-insensitive because share names differ in case
                        // between the mapping and the path.
                        if (Melvemex.Shared.General.WinApi.WNetGetConnection(drive, uncPath, ref uncPathLength) == 0 && path.StartsWith(uncPath.ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            // A path can be reachable through several mapped drives, so each match
                            // adds one entry.
                            paths.Add(StringExtensions.Replace(path, uncPath.ToString(), drive, StringComparison.InvariantCultureIgnoreCase));
                        }
                    }
                }
            }
            else
            {
                paths.Add(path);
            }

            return paths;
        }

        /// <summary> Gets the UNC path of the provided <paramref name="path"/>. </summary>
        /// <param name="path">Path to convert.</param>
        /// <returns>UNC path or <term name="langword">null</term> if the path is not on a connected network drive.</returns>
        /// <exception cref="Win32Exception">The UNC path cannot be determined.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUniversalName(string path)
        {
            string universalName;
            int bufferSize = 0;
            // The first call gets only the needed size back in bufferSize, with a minimal dummy
            // pointer.
            int result = Melvemex.Shared.General.WinApi.WNetGetUniversalName(path, UniversalNameInfoLevel, new IntPtr(IntPtr.Size), ref bufferSize);
            // A path already in UNC form gives ERROR_BAD_DEVICE and is returned unchanged.
            if (result == ErrorBadDevice && IsUncPath(path))
            {
                return path;
            }
            if (result == ErrorNotConnected || result == ErrorNoNetOrBadPath)
            {
                return null;
            }
            if (result != ErrorMoreData)
            {
                throw new Win32Exception(string.Format("Resolving the universal name of '{1}' failed with error {0}.", result, path));
            }

            IntPtr buffer = Marshal.AllocCoTaskMem(bufferSize);
            try
            {
                result = Melvemex.Shared.General.WinApi.WNetGetUniversalName(path, UniversalNameInfoLevel, buffer, ref bufferSize);
                if (result != 0)
                {
                    throw new Win32Exception(string.Format("Reading the universal name of '{1}' failed with error {0}.", result, path));
                }

                // The buffer starts with a pointer to the name; the string follows it, so reading
                // begins IntPtr.Size bytes in.
                universalName = Marshal.PtrToStringAuto(new IntPtr(buffer.ToInt64() + IntPtr.Size), bufferSize);
                // The read length is in bytes, so the text is cut at the first null terminator.
                universalName = universalName.Substring(0, universalName.IndexOf('\0'));
            }
            finally
            {
                Marshal.FreeCoTaskMem(buffer);
            }

            return universalName;
        }

        /// <summary> Determines whether the provided <paramref name="path"/> is a UNC path. </summary>
        /// <param name="path">Path to check.</param>
        /// <returns><term name="langword">true</term> if it is a UNC path, <term name="langword">false</term> otherwise or if it is no valid path.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUncPath(string path)
        {
            try
            {
                // Relative or malformed paths throw in the Uri constructor and are reported as not
                // UNC.
                return new Uri(path).IsUnc;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

namespace PlPlacer.General.Helpers
{
    public static class ExpressionHelper
    {
        /// <summary> Gets member information for the given member access expression. </summary>
        /// <param name="expression">The member access expression.</param>
        /// <returns>the inner <see cref="MemberInfo"/>. Returns NULL if the provided <paramref name="expression"/> is NULL or not a member access expression.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MemberInfo GetMemberInfo<T>(Expression<Func<T, object>> expression)
        {
            Expression expr = expression;
            if (expr is LambdaExpression)
            {
                expr = ((LambdaExpression)expr).Body;
            }

            if (expr == null)
            {
                return null;
            }

            MemberInfo mi = null;

            bool scanning = true;
            while (scanning && (null == mi))
            {
                switch (expr.NodeType)
                {
                    // Value-type members come wrapped in a Convert node because the lambda returns
                    // object; unwrapping finds the member.
                    case ExpressionType.Convert:
                        expr = ((UnaryExpression)expr).Operand;
                        break;
                    case ExpressionType.MemberAccess:
                        mi = ((MemberExpression)expr).Member;
                        break;
                    // Any other node, such as a method call, yields null rather than throwing.
                    default:
                        scanning = false;
                        break;
                }
            }

            return mi;
        }

        /// <summary> Gets the property information for the given member access expression. </summary>
        /// <param name="expression">The member access expression.</param>
        /// <returns>The property information, or NULL if the member is no property.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Reflection.PropertyInfo GetPropertyInfo<T>(Expression<Func<T, object>> expression)
        {
            return GetMemberInfo(expression) as System.Reflection.PropertyInfo;
        }

        /// <summary> STRING FROM PROPERTY NAME. </summary>
        /// <param name="expression"><term name="paramref">expression</term>.</param>
        /// <returns><term name="langword">string</term>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            if (expression.Body is MemberExpression)
            {
                return ((MemberExpression)expression.Body).Member.Name;
            }

            // Value-type members are boxed, so the body is a conversion around the member; other
            // shapes throw on cast.
            return ((MemberExpression)((UnaryExpression)expression.Body).Operand).Member.Name;
        }

        /// <summary> STRING FROM PROPERTY NAME. </summary>
        /// <param name="expression"><term name="paramref">expression</term>.</param>
        /// <returns><term name="langword">string</term>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
        {
            System.Reflection.PropertyInfo pi = GetPropertyInfo(expression);
            if (!(null != pi))
            {
                return null;
            }

            return pi.Name;
        }
    }
}
