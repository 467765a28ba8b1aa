/*
 * Keeps resource files in two cache directories under the system temp folder, one for families and
 * one for other files, each ending in the Revit version number. Both directories and the Revit
 * application are looked up on first use and then reused. LoadFamily loads a cached family file
 * into the document in a transaction, SaveDocument writes a document to that family path, and
 * Clear empties both caches.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using PlPlacer.Diagnostics;
using PlPlacer.Extensions;
using PlPlacer.Resources;
using PlPlacer.RevitSupport;
using static PlPlacer.Strings;
using Melvemex.MiriNor.Shared.Common;
using Path = System.IO.Path;

namespace PlPlacer.Common
{
	/// <summary>
	/// 将资源作为特定格式的文件写入文件系统。
	/// </summary>
	public class ResourceFileSystem : IResourceFileReader, IZipFileWriter, IResourceFileWriter, IZipFileReader
	{
		private readonly Autodesk.Revit.DB.Document _document;

		private Autodesk.Revit.ApplicationServices.Application _application;

		private DirectoryInfo _familyCacheDirectory;

		private DirectoryInfo _fileCacheDirectory;

		private Autodesk.Revit.ApplicationServices.Application Application
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if ((object)_application == null)
				{
					_application = _document.Application;
				}
				return _application;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DirectoryInfo GetFamilyCacheDirectory()
		{
			if (_familyCacheDirectory == null)
			{
				_familyCacheDirectory = new DirectoryInfo(Path.Combine(Path.GetTempPath(), StringTable.Get(1658), StringTable.Get(223762), RevitApplicationHelper.GetVersionNumber(Application)));
				if (!_familyCacheDirectory.Exists)
				{
					_familyCacheDirectory.Create();
					// Refresh is needed because DirectoryInfo caches its state; without it Exists
					// would still read false after Create and the check below would fail.
					_familyCacheDirectory.Refresh();
				}
				Check.True(_familyCacheDirectory.Exists);
			}
			return _familyCacheDirectory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DirectoryInfo GetFileCacheDirectory()
		{
			if (_fileCacheDirectory == null)
			{
				_fileCacheDirectory = new DirectoryInfo(Path.Combine(Path.GetTempPath(), StringTable.Get(1658), StringTable.Get(10724), RevitApplicationHelper.GetVersionNumber(Application)));
				if (!_fileCacheDirectory.Exists)
				{
					_fileCacheDirectory.Create();
					_fileCacheDirectory.Refresh();
				}
				Check.True(_fileCacheDirectory.Exists);
			}
			return _fileCacheDirectory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ResourceFileSystem(Autodesk.Revit.DB.Document document)
		{
			_document = null;
			_application = null;
			_familyCacheDirectory = null;
			_fileCacheDirectory = null;
			_document = document;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileInfo GetFile(string name)
		{
			// Plain resource files come from the file cache, not the family cache that LoadFamily
			// and SaveDocument use.
			FileInfo result = DirectoryExtensions.GetFile(GetFileCacheDirectory(), name);
			return result;
		}

		/// <summary>
		/// 将资源文件作为族载入文档
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Autodesk.Revit.DB.Family LoadFamily(string name)
		{
			Autodesk.Revit.DB.Family result = null;
			FileInfo fileInfoFamily = GetFamilyFile(name);
			// When no cached family file exists, nothing is loaded and null is returned without
			// opening a transaction.
			if (fileInfoFamily.Exists)
			{
				result = TransactionHelper.Wrap<Autodesk.Revit.DB.Family>(_document, StringTable.Get(223794), delegate
				{
					Autodesk.Revit.DB.Family family;
					// The load options are built from both the cached file path and the target
					// document's path.
					_document.LoadFamily(fileInfoFamily.FullName, new FamilyLoadOptions(fileInfoFamily.FullName, _document.PathName), out family);
					return family;
				});
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveDocument(string name, Autodesk.Revit.DB.Document document)
		{
			FileInfo fileInfo = GetFamilyFile(name);
			// Saves the given document, not the one held by this instance; existing files are
			// overwritten, so repeated saves for the same name replace the cached copy.
			document.SaveAs(fileInfo.FullName, new SaveAsOptions
			{
				OverwriteExistingFile = true
			});
		}

		/// <summary>
		/// Has an empty body, so preparing a file does nothing here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PrepareFile(string name)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReleaseFile(string name)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private FileInfo GetFamilyFile(string name)
		{
			// Unlike GetFile, this passes an extra string-table entry to the lookup and searches
			// the family cache.
			FileInfo result = DirectoryExtensions.GetFile(GetFamilyCacheDirectory(), name, StringTable.Get(223820));
			return result;
		}

		/// <summary>
		/// 清除.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			DeleteDirectoryContents(GetFamilyCacheDirectory());
			DeleteDirectoryContents(GetFileCacheDirectory());
		}

		/// <summary>
		/// 删除目录的内容。
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void DeleteDirectoryContents(DirectoryInfo directory)
		{
			if (directory.Exists)
			{
				// Only the top-level entries are enumerated; each is made writable first, since
				// deleting a read-only file throws.
				FileSystemInfo[] fileSystemInfos = directory.GetFileSystemInfos();
				foreach (FileSystemInfo fileSystemInfo in fileSystemInfos)
				{
					RemoveReadOnly(fileSystemInfo);
					fileSystemInfo.Delete();
				}
			}
		}

		/// <summary>
		/// 从文件属性中删除readonly，使删除无关紧要。不检查权限。
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RemoveReadOnly(FileSystemInfo info)
		{
			FileAttributes attributes = info.Attributes;
			// Only the ReadOnly bit is cleared, other attributes are kept, and the attributes are
			// written only when the bit was set.
			if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
			{
				attributes &= ~FileAttributes.ReadOnly;
				info.Attributes = attributes;
			}
		}
	}
}
