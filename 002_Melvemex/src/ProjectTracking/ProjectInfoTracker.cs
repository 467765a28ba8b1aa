using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using Autodesk.Revit.DB;

namespace ProjectTracking
{
    public class ProjectInfoTracker : IProjectInfoTracker
    {
        private static readonly List<BuiltInParameter> TrackedBuiltInParameters =
            new List<BuiltInParameter>
            {
                BuiltInParameter.PROJECT_NAME,
                BuiltInParameter.PROJECT_NUMBER,
                BuiltInParameter.CLIENT_NAME,
                BuiltInParameter.PROJECT_BUILDING_NAME
            };

        private static readonly List<Guid> TrackedSharedParameters = new List<Guid>
        {
            new Guid("382098BF-34CF-48EB-9295-D58E49C0F511"),
            new Guid("4E27E557-F7B9-4A4B-AE45-B57382CFFA15")
        };

        private static readonly string CacheFilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Brarivo", "Cache",
            "Bravirel.Native.Rhino.Cache.Data");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetProjectPathHash(Document document)
        {
            var centralPath = string.Empty;
            var modelPath = document.IsWorkshared ? document.GetWorksharingCentralModelPath() : null;
            if (modelPath != null)
            {
                centralPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath);
            }

            // The central model path takes priority, so each local copy of a workshared model gets
            // the central's hash. A document that has never been saved has an empty PathName and
            // yields an empty hash.
            var path = !string.IsNullOrEmpty(centralPath) ? centralPath : document.PathName;
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            var resolvedPath = path;
            // Only a path that is not already UNC is resolved, so a mapped drive and its network
            // form hash to the same value. The resolver throws Win32Exception on any status it
            // does not handle.
            if (!string.IsNullOrEmpty(path) && !IsUncPath(path))
            {
                resolvedPath = NetworkPathResolver.GetUniversalName(path).UniversalName;
            }

            return ComputeHash(resolvedPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> GetProjectProperties(Document revitDocument, out bool hasChanged)
        {
            var dictionary = new Dictionary<string, string>();
            hasChanged = false;

            if (revitDocument == null)
            {
                throw new ArgumentNullException("revitDocument");
            }

            // Path.GetDirectoryName returns null only for a root path. In that case nothing is
            // cached and an empty result is returned with hasChanged false.
            var path = Path.GetDirectoryName(CacheFilePath);
            if (path == null)
            {
                return dictionary;
            }

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // The cache is read before extraction so UpdateCache can compare against the stored
            // value and then replace it in the same dictionary.
            var cachedData = ReadCache();

            // Gather current Revit project properties from existing method
            string odooData;
            dictionary = ExtractProjectProperties(revitDocument, out odooData);
            // Entries are sorted by key so the same properties always serialize to the same text,
            // whatever order the dictionary holds them in. This keeps the hash stable between
            // runs.
            var keyValuePairList = dictionary.OrderBy(item => item.Key).ToList();
            var str = new JavaScriptSerializer().Serialize(keyValuePairList);
            // The cache is keyed by the project path hash and holds one hash of the serialized
            // properties per project. A project seen for the first time always counts as changed.
            hasChanged = UpdateCache(odooData, str, cachedData);
            // The whole cache is written back on every call, even when nothing changed. A read or
            // write failure propagates to the caller.
            File.WriteAllText(CacheFilePath,
                new JavaScriptSerializer().Serialize(cachedData));
            return dictionary;
        }

        #region Extraction

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ComputeHash(string value)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Encoding.ASCII turns each non-ASCII character into '?', so paths that differ
                // only in such characters produce the same hash.
                var bytes = Encoding.ASCII.GetBytes(value);
                var computeHash = md5.ComputeHash(bytes);
                var stringBuilder = new StringBuilder();
                foreach (var hashByte in computeHash)
                {
                    // The result is 32 lowercase hex characters, two for each of the 16 MD5 bytes.
                    stringBuilder.Append(hashByte.ToString("x2"));
                }

                return stringBuilder.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<string, string> ExtractProjectProperties(Document document, out string projectPathHash)
        {
            var dictionary = new Dictionary<string, string>();
            var projectInfo = document.ProjectInformation;
            projectPathHash = GetProjectPathHash(document);
            if (!dictionary.ContainsKey("ProjectPath"))
            {
                dictionary.Add("ProjectPath", projectPathHash);
            }

            foreach (var item in TrackedBuiltInParameters)
            {
                var parameter = projectInfo.get_Parameter(item);
                // A parameter missing from ProjectInformation is left out rather than stored as
                // "Empty". Adding or removing it therefore still changes the hash.
                if (parameter != null && !dictionary.ContainsKey(item.ToString()))
                {
                    dictionary.Add(item.ToString(), Truncate(parameter.AsString()));
                }
            }

            foreach (var item2 in TrackedSharedParameters)
            {
                // The key is the GUID in Guid.ToString form: lowercase, hyphenated, with no
                // braces.
                var parameter2 = projectInfo.get_Parameter(item2);
                if (parameter2 != null && !dictionary.ContainsKey(item2.ToString()))
                {
                    dictionary.Add(item2.ToString(), Truncate(parameter2.AsString()));
                }
            }

            return dictionary;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<string, string> ReadCache()
        {
            if (!File.Exists(CacheFilePath))
            {
                return new Dictionary<string, string>();
            }

            using (var streamReader = new StreamReader(CacheFilePath))
            {
                var input = streamReader.ReadToEnd();
                return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(input);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateCache(string key, string value, Dictionary<string, string> cache)
        {
            var hash = ComputeHash(value);
            var result = false;
            if (cache.ContainsKey(key))
            {
                // Stored hashes are compared without regard to case, so a cache file holding
                // uppercase hex still matches.
                if (!cache[key].Equals(hash, StringComparison.OrdinalIgnoreCase))
                {
                    cache[key] = hash;
                    result = true;
                }
            }
            else
            {
                cache.Add(key, hash);
                result = true;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Truncate(string value, int maxLength = 150)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null and empty values both become "Empty", so clearing a field and setting it to
                // empty do not register as different.
                return "Empty";
            }

            if (value.Length > maxLength)
            {
                // Only the first 150 characters are stored, so a change beyond that point is not
                // detected.
                return value.Substring(0, maxLength);
            }

            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsUncPath(string path)
        {
            // Drive-letter paths parse as file URIs that are not UNC. Relative paths fail to
            // parse, and both cases go on to resolution.
            return Uri.TryCreate(path, UriKind.Absolute, out var uri) && uri.IsUnc;
        }

        #region P/Invoke Dark Magics

        private class NetworkPathResolver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static UniversalNameInfo GetUniversalName(string snv)
            {
                var nativeBuffer = IntPtr.Zero;
                try
                {
                    var bufferSize = 0;
                    // The first call passes no real buffer, so a mapped drive answers with
                    // ERROR_MORE_DATA (234) and sets bufferSize to the size needed. Level 2 asks
                    // for the remote-name form, which RemoteNameInfo mirrors.
                    var result = WNetGetUniversalName(snv, 2, (IntPtr) IntPtr.Size, ref bufferSize);
                    RemoteNameInfo remoteNameInfo;
                    UniversalNameInfo info;
                    switch (result)
                    {
                        // ERROR_BAD_DEVICE (1200): the path is not on a device the network
                        // provider knows, so every field keeps the input unchanged.
                        case 1200:
                            info = new UniversalNameInfo
                            {
                                UniversalName = snv,
                                ConnectionName = snv,
                                RemainingPath = snv
                            };
                            break;
                        // ERROR_NOT_CONNECTED (2250): the path is kept as its own universal name,
                        // split at its root. For "C:\a\b.rvt" the connection is "C:\" and the rest
                        // is "a\b.rvt".
                        case 2250:
                            info = new UniversalNameInfo
                            {
                                ConnectionName = Path.GetPathRoot(snv),
                                RemainingPath = snv.Substring(Path.GetPathRoot(snv).Length),
                                UniversalName = snv
                            };
                            break;
                        case 234:
                            // The second call writes both the struct and the strings its pointers
                            // aim at into this one block. That is why the strings are read before
                            // the finally frees it.
                            nativeBuffer = Marshal.AllocCoTaskMem(bufferSize);
                            result = WNetGetUniversalName(snv, 2, nativeBuffer, ref bufferSize);
                            if (result != 0)
                            {
                                throw new Win32Exception();
                            }

                            remoteNameInfo = (RemoteNameInfo) Marshal.PtrToStructure(nativeBuffer,
                                typeof(RemoteNameInfo));
                            var resolved = new UniversalNameInfo();
                            resolved.ConnectionName = Marshal.PtrToStringAuto(remoteNameInfo.ConnectionNamePointer);
                            resolved.RemainingPath = Marshal.PtrToStringAuto(remoteNameInfo.RemainingPathPointer);
                            resolved.UniversalName = Marshal.PtrToStringAuto(remoteNameInfo.UniversalNamePointer);
                            info = resolved;
                            break;
                        default:
                            throw new Win32Exception();
                    }

                    return info;
                }
                finally
                {
                    // This runs on every path. When no buffer was allocated it receives
                    // IntPtr.Zero, which the Win32 free function accepts.
                    Marshal.FreeCoTaskMem(nativeBuffer);
                }
            }

            [DllImport("mpr.dll", EntryPoint = "WNetGetUniversalNameW", CharSet = CharSet.Unicode)]
            [return: MarshalAs(UnmanagedType.U4)]
            private static extern int WNetGetUniversalName(
                [MarshalAs(UnmanagedType.LPWStr)] string p0, [MarshalAs(UnmanagedType.U4)] int p1, IntPtr p2,
                [MarshalAs(UnmanagedType.U4)] ref int p3);

            #region Internal Types

            public struct UniversalNameInfo
            {
                public string UniversalName;

                public string ConnectionName;

                public string RemainingPath;
            }

            /// <summary>
            /// Field order must match the native REMOTE_NAME_INFO layout, because PtrToStructure
            /// maps the fields by position.
            /// </summary>
            private struct RemoteNameInfo
            {
                public IntPtr UniversalNamePointer;

                public IntPtr ConnectionNamePointer;

                public IntPtr RemainingPathPointer;
            }

            #endregion
        }

        #endregion

        #endregion
    }
}
