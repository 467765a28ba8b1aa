/*
 * Resolves the Revit document held by the context into file paths and into records from the
 * business layer: the drawing, its project and profile, the server directory and the output
 * language. Most getters compute their value on the first call and keep it in a private field, so
 * later calls reuse it. The Revit model path feeds the server flag and the user-visible path,
 * which give the full path, and the drive-letter and UNC forms are derived from that. Lookups for
 * a local file try the full path first and then the other form of the same path.
 * NetworkPathResolver calls the Windows networking library to turn a local or drive-letter path
 * into UNC form.
 */
using System;
using Autodesk.Revit.DB;
using Melvemex.Shared.General.TransferLayer;
using Melvemex.Shared.MiriNor.BusinessLayer.FolderSystem;
using Melvemex.Shared.MiriNor.TransferLayer.FolderSystem;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB.Visual;
using Melvemex.Shared.MiriNor.TransferLayer.UserManagementSystem;

namespace Melvemex.SCBlocks.SCBLRevitContracts
{
    /// <summary>
    /// Класс контекста, расшивающий все данные из проекта Revit
    /// </summary>
    public partial class RevitDocumentContext
    {
        #region Приватные поля

        /// <summary>
        /// Документ
        /// </summary>
        private Document document;

        /// <summary>
        /// Место хранения файла (модели)
        /// </summary>
        private ModelPath modelPath;

        /// <summary>
        /// Признак серверного пути
        /// </summary>
        private bool? isServerPath;

        /// <summary>
        /// Полный путь на сервере
        /// </summary>
        private string centralServerPath;

        /// <summary>
        /// Пользовательский путь
        /// </summary>
        private string userVisiblePath;

        /// <summary>
        /// Полный путь.
        /// </summary>
        private string fullPath;

        /// <summary>
        /// Полный путь с буквой подключенного сетевого диска.
        /// </summary>
        private string mappedDrivePath;

        /// <summary>
        /// Полный путь в формате UNC.
        /// </summary>
        private string universalPath;

        /// <summary>
        /// Объект бизнес-слоя работы с файлами
        /// </summary>
        private BLFileManager fileManager;

        /// <summary>
        /// Объект бизнес-слоя работы с базой
        /// </summary>
        private BLRSDrawingManager drawingManager;

        /// <summary>
        /// Текущий DTODrawing
        /// </summary>
        private DTODrawing drawing;

        /// <summary>
        /// Текущий DTOProject
        /// </summary>
        private DTOProject project;

        /// <summary>
        /// Текущий DTOProfile
        /// </summary>
        private DTOProfile profile;

        /// <summary>
        /// Текущий путь на сервере
        /// </summary>
        private string serverDirectoryPath;

        /// <summary>
        /// Текущий каталог на сервере
        /// </summary>
        private System.IO.DirectoryInfo directory;

        /// <summary>
        /// Текущий язык
        /// </summary>
        private string outputLanguage;

        #endregion Приватные поля

        #region Открытые свойства

        /// <summary>
        /// Документ
        /// </summary>
        private Document GetDocument()
        {
            return document;
        }

        /// <summary>
        /// Документ
        /// </summary>
        private void SetDocument(Document value)
        {
            document = value;
        }

        /// <summary>
        /// Место хранения файла (модели)
        /// </summary>
        private ModelPath GetModelPath()
        {
            // When Revit returns null here, nothing is cached and the call is repeated each time;
            // every getter below treats a null model path as a file that is not on a server.
            if (modelPath == null)
            {
                modelPath = GetDocument().GetWorksharingCentralModelPath();
            }
            return modelPath;
        }

        /// <summary>
        /// Признак серверного пути
        /// </summary>
        public bool IsServerPath()
        {
            // The flag is nullable so that a computed false is cached as well, unlike the
            // reference fields, where null means "not yet computed".
            if (isServerPath == null)
            {
                isServerPath = GetModelPath() != null && GetModelPath().ServerPath;
            }
            return isServerPath.Value;
        }

        /// <summary>
        /// Полный путь на сервере
        /// </summary>
        public string GetCentralServerPath()
        {
            if (centralServerPath == null)
            {
                // An empty string rather than null is stored when there is no model path, so the
                // value is cached and callers never receive null.
                centralServerPath = GetModelPath() != null ? GetModelPath().CentralServerPath : string.Empty;
            }
            return centralServerPath;
        }

        /// <summary>
        /// Пользовательский путь
        /// </summary>
        private string GetUserVisiblePath()
        {
            if (userVisiblePath == null)
            {
                // Same rule as the server path: with no model path the empty string is cached,
                // which lets GetFullPath fall back to the document's own path.
                userVisiblePath = GetModelPath() != null ? ModelPathUtils.ConvertModelPathToUserVisiblePath(GetModelPath()) : string.Empty;
            }
            return userVisiblePath;
        }

        /// <summary>
        /// Полный путь.
        /// </summary>
        public string GetFullPath()
        {
            if (fullPath == null)
            {
                // The central model's visible path wins whenever it exists, so for a workshared
                // document the full path names the central model, not the document's PathName.
                fullPath = !string.IsNullOrEmpty(GetUserVisiblePath()) ? GetUserVisiblePath() : GetDocument().PathName;
            }
            return fullPath;
        }

        /// <summary>
        /// Полный путь с буквой подключенного сетевого диска.
        /// </summary>
        public string GetMappedDrivePath()
        {
            if (mappedDrivePath == null)
            {
                // The registry-based conversion returns its input unchanged when no entry matches,
                // so this value can equal the full path.
                mappedDrivePath = ConvertToMappedDrivePath(GetFullPath());
            }
            return mappedDrivePath;
        }

        /// <summary>
        /// Полный путь в формате UNC.
        /// </summary>
        public string GetUniversalPath()
        {
            if (universalPath == null)
            {
                // Only non-empty, non-UNC paths go through the native resolver, because a UNC path
                // already is the universal form. For example, "C:\Models\a.rvt" is resolved and
                // "\\host\share\a.rvt" is kept as is. Exceptions thrown by Resolve are not caught
                // here.
                if (!string.IsNullOrEmpty(GetFullPath()) && !IsUncPath(GetFullPath()))
                {
                    NetworkPathResolver.PathParts pathParts = NetworkPathResolver.Resolve(GetFullPath());
                    universalPath = pathParts.UniversalName;
                }
                else
                {
                    universalPath = GetFullPath();
                }
            }
            return universalPath;
        }

        /// <summary>
        /// Created on first use and then shared by every file lookup of this context.
        /// </summary>
        private BLFileManager GetFileManager()
        {
            if (fileManager == null)
            {
                fileManager = new BLFileManager();
            }
            return fileManager;
        }

        /// <summary>
        /// Created on first use and then shared by every server lookup and language query of this
        /// context.
        /// </summary>
        private BLRSDrawingManager GetDrawingManager()
        {
            if (drawingManager == null)
            {
                drawingManager = new BLRSDrawingManager();
            }
            return drawingManager;
        }

        /// <summary>
        /// Текущий DTODrawing
        /// </summary>
        public DTODrawing GetDrawing()
        {
            // A null result is not cached, so a failed lookup is run again on the next call.
            if (drawing == null)
            {
                // Server models are looked up by three keys together: full path, central server
                // path and the Revit version number.
                if (IsServerPath())
                {
                    DTOCollection result = GetDrawingManager().
                        GetByFullNameFromServerNoContext(
                        GetFullPath(),
                        GetCentralServerPath(),
                        GetDocument().Application.VersionNumber
                    );
                    if (result != null)
                    {
                        // SingleOrDefault gives null when the collection holds no DTODrawing and
                        // throws when it holds more than one.
                        drawing = result.List.OfType<DTODrawing>().SingleOrDefault();
                    }
                }
                else
                {
                    // Local files are tried by up to two path forms: first the full path, then its
                    // alternate form.
                    if (!string.IsNullOrEmpty(GetFullPath()))
                    {
                        drawing = GetFileManager().GetByFullNameNoContext(GetFullPath()) as DTODrawing;
                    }
                    // Second attempt for a UNC full path: the drive-letter form, skipped when the
                    // conversion left the path unchanged.
                    if (drawing == null &&
                        IsUncPath(GetFullPath()) &&
                        !string.IsNullOrEmpty(GetMappedDrivePath()) &&
                        !string.Equals(GetMappedDrivePath(), GetFullPath()))
                    {
                        drawing = GetFileManager().GetByFullNameNoContext(GetMappedDrivePath()) as DTODrawing;
                    }
                    // Third attempt for a non-UNC full path: its UNC form. For "C:\a.rvt" on a
                    // local disk, Resolve returns the path itself, the strings are equal and no
                    // extra query is made.
                    if (drawing == null &&
                        !IsUncPath(GetFullPath()) &&
                        !string.IsNullOrEmpty(GetUniversalPath()) &&
                        !string.Equals(GetUniversalPath(), GetFullPath()))
                    {
                        drawing = GetFileManager().GetByFullNameNoContext(GetUniversalPath()) as DTODrawing;
                    }
                }
            }
            return drawing;
        }

        /// <summary>
        /// Текущий DTODrawing
        /// </summary>
        public DTODrawing GetDrawing(DTOSCContext context)
        {
            // This local variable hides the field: the overload neither reads nor fills the cached
            // drawing, so each call queries again and GetProject never sees its result.
            DTODrawing drawing = null;

            if (IsServerPath())
            {
                // With a null context, the same no-context calls as in the parameterless overload
                // are made.
                DTOCollection result = context != null
                    ? GetDrawingManager().GetByFullNameFromServer(
                        GetFullPath(),
                        GetCentralServerPath(),
                        GetDocument().Application.VersionNumber,
                        context)
                    : GetDrawingManager().GetByFullNameFromServerNoContext(
                        GetFullPath(),
                        GetCentralServerPath(),
                        GetDocument().Application.VersionNumber);

                if (result != null)
                {
                    drawing = result.List.OfType<DTODrawing>().SingleOrDefault();
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(GetFullPath()))
                {
                    // Same three-step order as the parameterless overload, each step choosing the
                    // context-aware call when a context is given.
                    drawing = (context != null ? GetFileManager().GetByFullName(GetFullPath(), context)
                        : GetFileManager().GetByFullNameNoContext(GetFullPath())) as DTODrawing;
                }
                if (drawing == null &&
                    IsUncPath(GetFullPath()) &&
                    !string.IsNullOrEmpty(GetMappedDrivePath()) &&
                    !string.Equals(GetMappedDrivePath(), GetFullPath()))
                {
                    drawing = (context != null ? GetFileManager().GetByFullName(GetMappedDrivePath(), context)
                        : GetFileManager().GetByFullNameNoContext(GetMappedDrivePath())) as DTODrawing;
                }
                if (drawing == null &&
                    !IsUncPath(GetFullPath()) &&
                    !string.IsNullOrEmpty(GetUniversalPath()) &&
                    !string.Equals(GetUniversalPath(), GetFullPath()))
                {
                    drawing = (context != null ? GetFileManager().GetByFullName(GetUniversalPath(), context)
                        : GetFileManager().GetByFullNameNoContext(GetUniversalPath())) as DTODrawing;
                }
            }
            return drawing;
        }

        /// <summary>
        /// Текущий DTOProject
        /// </summary>
        public DTOProject GetProject()
        {
            if (project == null)
            {
                // The project depends on GetDrawing and the profile on the project, so a missing
                // drawing leaves both lookups without a starting record.
                project = GetParentOfType<DTOProject>(GetDrawing());
            }
            return project;
        }

        /// <summary>
        /// Текущий DTOProfile
        /// </summary>
        public DTOProfile GetProfile()
        {
            if (profile == null)
            {
                profile = GetParentOfType<DTOProfile>(GetProject());
            }
            return profile;
        }

        /// <summary>
        /// Идентификатор чертежа
        /// </summary>
        public int GetDrawingId()
        {
            // -1 stands for "no record"; the project and profile ids below follow the same rule.
            if (GetDrawing() == null)
            {
                return -1;
            }
            return GetDrawing().Id;
        }

        /// <summary>
        /// Идентификатор проекта
        /// </summary>
        public int GetProjectId()
        {
            if (GetProject() == null)
            {
                return -1;
            }
            return GetProject().Id;
        }

        /// <summary>
        /// Идентификатор профиля
        /// </summary>
        public int GetProfileId()
        {
            if (GetProfile() == null)
            {
                return -1;
            }
            return GetProfile().Id;
        }

        /// <summary>
        /// Текущий путь на сервере
        /// </summary>
        public string GetServerDirectoryPath()
        {
            // Computed only when a project exists; otherwise null is returned and the lookup is
            // retried on the next call.
            if (serverDirectoryPath == null && GetProject() != null)
            {
                serverDirectoryPath = GetFileManager().GetFullPathNoContext(GetProject());
            }
            return serverDirectoryPath;
        }

        /// <summary>
        /// Текущий каталог на сервере
        /// </summary>
        public System.IO.DirectoryInfo GetDirectory()
        {
            if (directory == null)
            {
                // A server model has no local folder, so the project's folder from the file
                // manager is used; a local file uses the folder of its full path.
                var directoryName = IsServerPath()
                        ? GetServerDirectoryPath()
                        : System.IO.Path.GetDirectoryName(GetFullPath());
                // A null folder name leaves the field null, and the next call tries again.
                if (directoryName != null)
                {
                    directory = new System.IO.DirectoryInfo(directoryName);
                }
            }
            return directory;
        }

        /// <summary>
        /// Текущий язык
        /// </summary>
        public string GetOutputLanguage()
        {
            if (outputLanguage == null)
            {
                // Server files are queried with the same three keys as GetDrawing.
                if (IsServerPath())
                {
                    outputLanguage = GetDrawingManager().
                        GetOutputLanguageForServerFileNoContext(
                        GetFullPath(),
                        GetCentralServerPath(),
                        GetDocument().Application.VersionNumber);
                }
                else
                {
                    // Same fallback order as GetDrawing, but here a fallback runs when the
                    // previous answer was null or empty.
                    if (!string.IsNullOrWhiteSpace(GetFullPath()))
                    {
                        outputLanguage = GetFileManager().GetOutputLanguageNoContext(GetFullPath());
                        if (string.IsNullOrEmpty(outputLanguage) &&
                            IsUncPath(GetFullPath()) &&
                            !string.IsNullOrWhiteSpace(GetMappedDrivePath()) &&
                            !string.Equals(GetMappedDrivePath(), GetFullPath()))
                        {
                            outputLanguage = GetFileManager().GetOutputLanguageNoContext(GetMappedDrivePath());
                        }
                        if (string.IsNullOrEmpty(outputLanguage) &&
                            !IsUncPath(GetFullPath()) &&
                            !string.IsNullOrWhiteSpace(GetUniversalPath()) &&
                            !string.Equals(GetUniversalPath(), GetFullPath()))
                        {
                            outputLanguage = GetFileManager().GetOutputLanguageNoContext(GetUniversalPath());
                        }
                    }
                    else
                    {
                        // When the full path is null, empty or whitespace, the user is shown a
                        // message titled with the document title and asked to confirm, and the
                        // language is then looked up by the title alone.
                        UserNotifications.Show(GetDocument().Title, StringTable.Get(251672));
                        UserNotifications.Confirm(GetDocument().Title);
                        outputLanguage = GetFileManager().GetOutputLanguageNoContext(GetDocument().Title);
                    }
                }
            }
            return outputLanguage;
        }

        #endregion Открытые свойства

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="document">Документ</param>
        public RevitDocumentContext(Document document)
        {
            // Only stores the document; nothing is computed until a getter is first called.
            SetDocument(document);
        }

        #endregion Конструкторы

        #region Приватные методы

        private string ConvertToMappedDrivePath(string path)
        {
            // The result starts as the input, and the empty catch swallows every exception,
            // returning the path as it stood when the failure happened.
            string result = path;
            try
            {
                // The key name comes from the string table; each subkey name under it is used as
                // the drive name in the replacement.
                Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringTable.Get(251686));
                foreach (string name in subKey.GetSubKeyNames())
                {
                    Microsoft.Win32.RegistryKey subKeyName = subKey.OpenSubKey(name);
                    // The value read from each subkey, empty when absent, is searched for in the
                    // path; a match is replaced by the upper-cased subkey name plus a suffix from
                    // the string table. Replacements build on each other across subkeys.
                    if (result.Contains((string)subKeyName.GetValue(StringTable.Get(251704), "")))
                    {
                        result = result.Replace((string)subKeyName.GetValue(StringTable.Get(251704), ""), name.ToUpperInvariant() + StringTable.Get(9286));
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Relative or unparsable paths fail TryCreate and count as non-UNC; "\\host\share\a.rvt"
        /// gives true, "C:\a.rvt" gives false.
        /// </summary>
        private bool IsUncPath(string path)
        {
            Uri result = null;
            return Uri.TryCreate(path, UriKind.Absolute, out result) && result.IsUnc;
        }

        #endregion Приватные методы

        /// <summary>
        /// Wraps WNetGetUniversalNameW from mpr.dll with info level 2 and copies the three strings
        /// it returns into managed PathParts.
        /// </summary>
        private static class NetworkPathResolver
        {
            [System.Runtime.InteropServices.DllImport("mpr.dll", EntryPoint = "WNetGetUniversalNameW", CharSet = CharSet.Unicode)]
            [return: MarshalAs(UnmanagedType.U4)]
            private static extern int WNetGetUniversalName(
                [In, MarshalAs(UnmanagedType.LPWStr)] string localPath,
                [In, MarshalAs(UnmanagedType.U4)] int infoLevel,
                [In] System.IntPtr buffer,
                [In, Out, MarshalAs(UnmanagedType.U4)] ref int bufferSize);

            public static PathParts Resolve(string path)
            {
                PathParts pathParts;
                RemoteNameInfo info;
                IntPtr ptr = IntPtr.Zero;
                try
                {
                    int buflen = 0;
                    // The first call passes a zero length; its result code decides the branch, and
                    // for the buffer-size code it updates buflen with the size needed.
                    int lret = WNetGetUniversalName(path, 2, (IntPtr)IntPtr.Size, ref buflen);
                    // For 1200 the path is returned unchanged in all three parts, so
                    // GetUniversalPath yields its input.
                    if (lret == 1200)
                    {
                        pathParts = new PathParts();
                        pathParts.ConnectionName = path;
                        pathParts.RemainingPath = path;
                        pathParts.UniversalName = path;
                        return pathParts;
                    }
                    else if (lret == 2250)
                    {
                        pathParts = new PathParts();
                        pathParts.ConnectionName = System.IO.Path.GetPathRoot(path);
                        pathParts.RemainingPath = path.Substring(System.IO.Path.GetPathRoot(path).Length);
                        pathParts.UniversalName = path;
                        return pathParts;
                    }
                    else if (lret != 234)
                    {
                        throw new Win32Exception();
                    }
                    // The buffer is allocated at the size the first call reported, and the second
                    // call fills it; any non-zero result throws.
                    ptr = Marshal.AllocCoTaskMem(buflen);
                    lret = WNetGetUniversalName(path, 2, ptr, ref buflen);
                    if (lret != 0)
                    {
                        throw new Win32Exception();
                    }
                    // The three pointers refer to strings inside the same buffer, so they are
                    // copied out here, before the finally block frees it.
                    info = (RemoteNameInfo)Marshal.PtrToStructure(ptr, typeof(RemoteNameInfo));
                    pathParts.ConnectionName = Marshal.PtrToStringAuto(info.ConnectionName);
                    pathParts.RemainingPath = Marshal.PtrToStringAuto(info.RemainingPath);
                    pathParts.UniversalName = Marshal.PtrToStringAuto(info.UniversalName);
                    return pathParts;
                }
                finally
                {
                    // Runs on every exit; on the early returns and throws before allocation ptr is
                    // still zero, and freeing zero does nothing.
                    Marshal.FreeCoTaskMem(ptr);
                }
            }

            /// <summary>
            /// Managed result of Resolve; on every successful path all three strings are set.
            /// </summary>
            public struct PathParts
            {
                public string UniversalName;
                public string ConnectionName;
                public string RemainingPath;
            }

            /// <summary>
            /// Field order must match the layout the native call writes into the buffer; reordering
            /// the fields would swap the strings read in Resolve.
            /// </summary>
            private struct RemoteNameInfo
            {
                public System.IntPtr UniversalName;
                public System.IntPtr ConnectionName;
                public System.IntPtr RemainingPath;
            }
        }
    }
}
