/*
 * Supplies the family-file plumbing used during placement. FamilyFileStore keeps a per-store cache
 * of family files under the user's roaming application data. It checks each file against an MD5
 * checksum and fetches it through the registered downloader when it is absent or does not match.
 * FamilyDocumentLoader asks that store to ensure a file before opening it as a Revit document.
 * Alongside sit two exception types, name-based enum conversions from node-solver values, a
 * failures preprocessor that drops two kinds of Revit warnings, and an auto-routing policy that
 * always answers yes. Every constructor here calls RuntimeGuard.Verify, and every service lookup
 * uses the same ProtectedStrings key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Autodesk.Revit.DB;
using Melvemex.NodeSolver.TransferLayer.Enums;
using Melvemex.PlPlacer.Shared.Enums;
using Melvemex.Revit.Autorouting.Interfaces;
using PlPlacer.Interfaces;
using Melvemex.Core.Runtime;
using PlPlacer.Dialogs;
using PlPlacer.Documents;
using PlPlacer.Download;
using PlPlacer.Exceptions;
using PlPlacer.Families;
using PlPlacer.Localization;
using Melvemex.UIPlPlacer.Client.UL.Messages;
using PlPlacer.Protection;
using PlPlacer.Runtime;
using PlPlacer.Services;
using PlPlacer.Settings;
using Exception = System.Exception;
using File = System.IO.File;
using Path = System.IO.Path;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using ServiceRegistry = GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP.ServiceRegistry;
using ITextProvider = TextServices.ITextTranslator;

namespace PlPlacer.Exceptions
{
    /// <summary>
    /// Thrown by FamilyFileStore when a download hits an IOException. The message is the file name
    /// and the IO error is kept as the inner exception.
    /// </summary>
    public class FamilyFileException : Exception
    {
        public FamilyFileException(string message)
          : base(message)
        {
            RuntimeGuard.Verify();
        }

        public FamilyFileException(string message, Exception innerException)
          : base(message, innerException)
        {
            RuntimeGuard.Verify();
        }

        /// <summary>
        /// Serialization constructor. Like the other constructors, it runs RuntimeGuard.Verify
        /// after the base constructor has restored the state.
        /// </summary>
        protected FamilyFileException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
            RuntimeGuard.Verify();
        }
    }

    /// <summary>
    /// Carries no message or inner exception, because only a parameterless constructor exists.
    /// </summary>
    public class PlacerException : Exception
    {
        public PlacerException() => RuntimeGuard.Verify();
    }
}

namespace PlPlacer.Extensions
{
    public static class NodeSolverEnumExtensions
    {
        /// <summary>
        /// Converts by member name, ignoring case, so each NodeSolverArticleCategory maps to the
        /// ArticleCategoryEnum member spelled the same way, whatever its numeric value. A name with
        /// no counterpart makes Enum.Parse throw, and the result is None. An undefined input value
        /// formats as digits, for example 42, which Enum.Parse accepts and casts without throwing.
        /// </summary>
        public static ArticleCategoryEnum ToArticleCategory(this NodeSolverArticleCategory category)
        {
            ArticleCategoryEnum result;
            string categoryName = category.ToString();
            try
            {
                result = (ArticleCategoryEnum)Enum.Parse(typeof(ArticleCategoryEnum), categoryName, true);
            }
            catch (System.Exception)
            {
                result = ArticleCategoryEnum.None;
            }
            return result;
        }

        /// <summary>
        /// Uses the same case-insensitive, name-based mapping as ToArticleCategory, but falls back
        /// to SelectableProperty.Unknown when the target enum has no member with that name.
        /// </summary>
        public static SelectableProperty ToSelectableProperty(this NodeSolverSelectableProperty property)
        {
            try
            {
                return (SelectableProperty)Enum.Parse(typeof(SelectableProperty), property.ToString(), true);
            }
            catch (System.Exception)
            {
                return SelectableProperty.Unknown;
            }
        }
    }
}

namespace PlPlacer.Families
{
    /// <summary>
    /// Deletes only the DuplicateInstances overlap warning and the CustomFittingCreated family
    /// warning. Every other failure message is left in place for normal handling.
    /// </summary>
    internal class DuplicateInstanceFailurePreprocessor : IFailuresPreprocessor
    {
        public DuplicateInstanceFailurePreprocessor()
        {
            RuntimeGuard.Verify();
        }

        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            foreach (FailureMessageAccessor message in failuresAccessor.GetFailureMessages())
            {
                FailureDefinitionId definitionId = message.GetFailureDefinitionId();
                if (definitionId == BuiltInFailures.OverlapFailures.DuplicateInstances || definitionId == BuiltInFailures.FamilyFailures.CustomFittingCreated)
                {
                    failuresAccessor.DeleteWarning(message);
                }
            }
            // Returns Continue whether or not anything was deleted, so processing goes on with
            // whatever failures remain.
            return FailureProcessingResult.Continue;
        }
    }
}

namespace PlPlacer.Placement
{
    public class AlwaysUpdateAutoRoutingPolicy : IUpdateActionProvider
    {
        public AlwaysUpdateAutoRoutingPolicy()
        {
            RuntimeGuard.Verify();
        }

        /// <summary>
        /// Returns Yes on every call, since the policy holds no state.
        /// </summary>
        public AutoRoutingUpdateAction GetUpdateAction() => AutoRoutingUpdateAction.Yes;
    }

    public class FamilyDocumentLoader : IFamilyDocumentLoader
    {
        private readonly Document _document;

        public FamilyDocumentLoader(Document document)
        {
            RuntimeGuard.Verify();
            _document = document;
        }

        /// <summary>
        /// Builds the path from the cache folder, folderName and fileName, asks the store to ensure
        /// that file, and logs the outcome. The open is attempted whichever way EnsureFile went, so
        /// a failed download is only recorded as a warning here.
        /// </summary>
        public Document OpenFamilyDocument(string fileName, string folderName, string checksum)
        {
            // GetCacheFolder creates the store folder if it is missing.
            string familyPath = Path.Combine(ServiceRegistry.GetInstance().Resolve<IFamilyFileStore>(ProtectedStrings.Get(1718)).GetCacheFolder(), folderName, fileName);
            IFamilyFileStore fileStore = ServiceRegistry.GetInstance().Resolve<IFamilyFileStore>(ProtectedStrings.Get(1718));
            ServiceRegistry.GetInstance().Resolve<ISettingsManager>(ProtectedStrings.Get(1718));
            ServiceRegistry.GetInstance().Resolve<ITextProvider>(ProtectedStrings.Get(1718));
            if (fileStore.EnsureFile(fileName, folderName, checksum))
            {
                Log.Info(GetType().Namespace, string.Format(ProtectedStrings.Get(9310), fileName));
            }
            else
            {
                Log.Warn(GetType().Namespace, string.Format(ProtectedStrings.Get(9362), fileName));
            }
            return _document.Application.OpenDocumentFile(familyPath);
        }
    }

    public class FamilyFileStore : IFamilyFileStore, Melvemex.PlPlacer.BusinessLayer.Interfaces.ICacheManager
    {
        private readonly string _storeName;
        private readonly string _cacheRoot;
        private readonly string _templateRoot;
        private readonly string _contentRoot;

        /// <summary>
        /// Sets three roots. The cache root is the roaming ApplicationData folder plus three
        /// ProtectedStrings segments; the template and content roots sit beside the executing
        /// assembly. storeName is appended to each root at call time, so instances with different
        /// names share roots but use separate folders.
        /// </summary>
        public FamilyFileStore(string storeName)
        {
            RuntimeGuard.Verify();
            _cacheRoot = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProtectedStrings.Get(1658), ProtectedStrings.Get(1718), ProtectedStrings.Get(9452));
            _templateRoot = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ProtectedStrings.Get(9472));
            _contentRoot = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ProtectedStrings.Get(9514));
            _storeName = storeName;
        }

        /// <summary>
        /// Returns true at once when the file exists and its hash matches checksum; otherwise it
        /// downloads. The comparison is case-sensitive against lowercase hex, so an uppercase or
        /// null checksum always leads to a download. A null folderName throws, while a blank
        /// fileName counts as absent and is passed to the downloader.
        /// </summary>
        public bool EnsureFile(string fileName, string folderName, string checksum)
        {
            if (folderName == null)
            {
                throw new ArgumentNullException(ProtectedStrings.Get(9566));
            }
            string storeFolder = Path.Combine(_cacheRoot, _storeName);
            bool available;
            if (FileExists(fileName, folderName, storeFolder))
            {
                if (checksum == ComputeChecksum(Path.Combine(storeFolder, folderName, fileName)))
                {
                    available = true;
                }
                else
                {
                    available = DownloadFile(fileName, folderName, storeFolder);
                }
            }
            else
            {
                available = DownloadFile(fileName, folderName, storeFolder);
            }
            return available;
        }

        /// <summary>
        /// Resets the document registry before touching the disk, so the reset holds even if the
        /// deletion then fails. It removes the store folder recursively and shows translated texts
        /// in the current settings language.
        /// </summary>
        public void ClearCache()
        {
            ITextProvider textProvider = ServiceRegistry.GetInstance().Resolve<ITextProvider>(ProtectedStrings.Get(1718));
            ISettingsManager settings = ServiceRegistry.GetInstance().Resolve<ISettingsManager>(ProtectedStrings.Get(1718));
            ServiceRegistry.GetInstance().Resolve<IFamilyDocumentRegistry>(ProtectedStrings.Get(1718)).Reset();
            string storeFolder = Path.Combine(_cacheRoot, _storeName);
            try
            {
                if (Directory.Exists(storeFolder))
                {
                    Directory.Delete(storeFolder, true);
                }
                ServiceRegistry.GetInstance().Resolve<IMessageBoxService>(ProtectedStrings.Get(1718)).Show(textProvider.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1347420212, settings.Language), textProvider.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1095761936, settings.Language), MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (IOException exception)
            {
                Log.Error(ProtectedStrings.Get(4526), exception);
                // Formats the failure text with the store folder path as its argument.
                ServiceRegistry.GetInstance().Resolve<IMessageBoxService>(ProtectedStrings.Get(1718)).Show(textProvider.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1095761933, settings.Language, new object[] { storeFolder }), textProvider.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(1095761935, settings.Language), MessageBoxButton.OK, MessageBoxImage.None);
            }
        }

        /// <summary>The settings dialog's cache clearing, not waited for.</summary>
        public System.Threading.Tasks.Task ClearAsync() => System.Threading.Tasks.Task.Run(ClearCache);

        /// <summary>
        /// Creates the store folder on demand, so the returned folder exists. The content and
        /// template getters below never create their folders.
        /// </summary>
        public string GetCacheFolder()
        {
            string storeFolder = Path.Combine(_cacheRoot, _storeName);
            if (!string.IsNullOrWhiteSpace(storeFolder) && !Directory.Exists(storeFolder))
            {
                Directory.CreateDirectory(storeFolder);
            }
            return storeFolder;
        }

        public string GetContentFolder() => Path.Combine(_contentRoot, _storeName);

        public string GetTemplateFolder() => Path.Combine(_templateRoot, _storeName);

        /// <summary>
        /// Requests just the one file from the given remote folder and extracts the package into
        /// targetFolder, which EnsureFile passes as the store folder rather than its folderName
        /// subfolder. The extractor's boolean becomes EnsureFile's result.
        /// </summary>
        private bool DownloadFile(string fileName, string folderName, string targetFolder)
        {
            if (!string.IsNullOrWhiteSpace(targetFolder) && !Directory.Exists(targetFolder))
            {
                Directory.CreateDirectory(targetFolder);
            }
            IList<string> fileNames = new List<string>();
            fileNames.Add(fileName);
            try
            {
                DownloadedPackage package = ServiceRegistry.GetInstance().Resolve<IFamilyDownloader>(ProtectedStrings.Get(1718)).Download(fileNames, folderName);
                return PackageExtractor.Extract(package.GetData(), targetFolder, package.Name);
            }
            catch (IOException exception)
            {
                throw new FamilyFileException(fileName, exception);
            }
        }

        /// <summary>
        /// True only for a non-blank name whose file exists at storeFolder, then folderName, then
        /// fileName.
        /// </summary>
        private bool FileExists(string fileName, string folderName, string storeFolder) => !string.IsNullOrWhiteSpace(fileName) && !string.IsNullOrWhiteSpace(storeFolder) && File.Exists(Path.Combine(storeFolder, folderName, fileName));

        /// <summary>
        /// Opens the file with FileShare.ReadWrite, so hashing still works while another handle has
        /// it open for writing. BitConverter.ToString yields uppercase hex byte pairs. The
        /// ProtectedStrings text is removed from that string and the rest is lowercased, giving the
        /// value EnsureFile compares.
        /// </summary>
        private string ComputeChecksum(string filePath)
        {
            using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                MD5Cng md5 = new MD5Cng();
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace(ProtectedStrings.Get(9596), string.Empty).ToLower();
            }
        }
    }
}
