/*
 * Loads language resource files on demand and answers string and id lookups from them. Each lookup
 * asks ResourceFileIndex which file holds a key or id. GetResourceFile then finds that file, first
 * on the Windows search path and then by a recursive folder search, wraps it in a
 * LanguageResourceFile and caches it by name under SyncRoot. String lookups uppercase the language
 * before asking the file, and the params overloads pass the found text through TextFormatter. One
 * shared instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Web.Hosting;
using HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace FLIENBBNPFIDLEBNLDFCLFPPLLONJCDEKABF
{
	internal class ResourceFileManager
	{
		/// <summary>
		/// Created when the type is first used; the private setter is the only other place that can
		/// replace it.
		/// </summary>
		private static ResourceFileManager instance = new ResourceFileManager();

		private static readonly object SyncRoot = new object();

		/// <summary>
		/// Maps the file name given by the index to its loaded file; only files that exist on disk
		/// are added, and access is guarded by SyncRoot.
		/// </summary>
		private readonly Dictionary<string, LanguageResourceFile> resourceFiles;

		/// <summary>
		/// With a null path argument, Windows searches its default directories; the buffer receives
		/// the full path, or stays empty when nothing is found.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "SearchPath", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern uint SearchPath(string path, string fileName, string extension, int bufferLength, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, out IntPtr filePart);

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ResourceFileManager()
		{
			resourceFiles = new Dictionary<string, LanguageResourceFile>();
		}

		public static ResourceFileManager Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return instance;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				instance = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetStringId(string key)
		{
			return GetStringIdInternal(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(string key, string language, bool flag)
		{
			// Uppercasing here means "en" and "EN" reach the resource file as the same language.
			language = language.ToUpper();
			string text = string.Empty;
			// TryGetString itself throws when the index has no file for the key or the file cannot
			// be loaded. It returns false only when the file gives back empty or whitespace text,
			// which this method turns into an exception.
			if (!TryGetString(key, language, flag, ref text))
			{
				throw new LanguageResourceNotFoundException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222422) + key + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222434));
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(int id, string language, bool flag)
		{
			language = language.ToUpper();
			string text = string.Empty;
			if (!TryGetString(id, language, flag, ref text))
			{
				throw new LanguageResourceNotFoundException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222476) + id + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222434));
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(int id, string language, bool flag, params object[] parameters)
		{
			// The text is looked up before any parameter is applied, so missing text throws before
			// formatting starts; the language goes to the formatter and the flag to Format.
			TextFormatter formatter = new TextFormatter(GetString(id, language, flag), language);
			formatter.SetParameters(parameters);
			return formatter.Format(flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(string key, string language, bool flag, params object[] parameters)
		{
			TextFormatter formatter = new TextFormatter(GetString(key, language, flag), language);
			formatter.SetParameters(parameters);
			return formatter.Format(flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryGetStringId(string key, ref int id)
		{
			// Callers see -1 whenever false is returned. Unlike GetStringIdInternal, a key with no
			// file name gives false rather than an exception. True is returned whenever the file
			// loads, whatever GetCodeByName yields.
			id = -1;
			string text = ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.ResourceFileIndex.GetResourceFileName(key);
			if (!string.IsNullOrWhiteSpace(text))
			{
				LanguageResourceFile resourceFile = GetResourceFile(text);
				if (resourceFile != null)
				{
					id = resourceFile.GetCodeByName(key);
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string FindFile(string fileName, string directory)
		{
			try
			{
				// Files in this directory are checked before any subdirectory, and the first match
				// is returned.
				string[] files = Directory.GetFiles(directory, fileName);
				int num = 0;
				while (num < files.Length)
				{
					string path = files[num];
					// Directory.GetFiles returns paths that already start with directory. When
					// directory is absolute, as both directories chosen in GetResourceFile are,
					// Path.Combine returns that path unchanged.
					return Path.Combine(directory, path);
				}
				string[] directories = Directory.GetDirectories(directory);
				foreach (string text in directories)
				{
					string text2 = FindFile(fileName, text);
					if (!string.IsNullOrEmpty(text2))
					{
						return text2;
					}
				}
			}
			catch
			{
			}
			// Reached when nothing matched or the search at this level threw. A parent call treats
			// the empty string as not found and moves on to its next subdirectory.
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool TryGetString(int id, string language, bool flag, ref string result)
		{
			string text = ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.ResourceFileIndex.GetResourceFileName(id);
			if (string.IsNullOrWhiteSpace(text))
			{
				throw new LanguageResourceNotFoundException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222490));
			}
			LanguageResourceFile resourceFile = GetResourceFile(text);
			if (resourceFile == null)
			{
				throw new InvalidOperationException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222568) + text + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222372));
			}
			// A whitespace result counts as not found, the same as an empty one.
			result = resourceFile.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(id, language, flag);
			return !string.IsNullOrWhiteSpace(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool TryGetString(string key, string language, bool flag, ref string result)
		{
			string text = ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.ResourceFileIndex.GetResourceFileName(key);
			if (string.IsNullOrWhiteSpace(text))
			{
				throw new LanguageResourceNotFoundException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222490));
			}
			LanguageResourceFile resourceFile = GetResourceFile(text);
			if (resourceFile == null)
			{
				throw new InvalidOperationException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222568) + text + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222372));
			}
			result = resourceFile.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(key, language, flag);
			return !string.IsNullOrWhiteSpace(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LanguageTextEntry GetEntry(string key)
		{
			// Stays null when the index has no file for the key or the file cannot be found;
			// unlike TryGetString, neither case throws.
			LanguageTextEntry entry = null;
			string text = ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.ResourceFileIndex.GetResourceFileName(key);
			if (!string.IsNullOrWhiteSpace(text))
			{
				LanguageResourceFile resourceFile = GetResourceFile(text);
				if (resourceFile != null)
				{
					entry = resourceFile.GetEntryByName(key);
				}
			}
			return entry;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetStringIdInternal(string key)
		{
			string text = ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.ResourceFileIndex.GetResourceFileName(key);
			if (!string.IsNullOrWhiteSpace(text))
			{
				LanguageResourceFile resourceFile = GetResourceFile(text);
				if (resourceFile != null)
				{
					return resourceFile.GetCodeByName(key);
				}
			}
			else
			{
				// Only a key with no file name throws; a file that cannot be found falls through
				// to return -1.
				throw new LanguageResourceNotFoundException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222422) + key + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222434));
			}
			return -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private LanguageResourceFile GetResourceFile(string fileName)
		{
			if (string.IsNullOrWhiteSpace(fileName))
			{
				// The file name itself is passed as the exception's parameter name.
				throw new ArgumentNullException(fileName);
			}
			// Every lookup takes the lock, so two threads that miss at the same time create
			// only one entry for each name, and no read overlaps an add.
			LanguageResourceFile value;
			lock (SyncRoot)
			{
				if (!resourceFiles.TryGetValue(fileName, out value))
				{
					// 260 characters is the classic Windows path limit. The return value of
					// SearchPath is not read, so an empty buffer is what signals that nothing was
					// found.
					StringBuilder stringBuilder = new StringBuilder(260);
					IntPtr filePart = default(IntPtr);
					SearchPath(null, fileName, null, stringBuilder.Capacity, stringBuilder, out filePart);
					string text = stringBuilder.ToString();
					if (string.IsNullOrEmpty(text))
					{
						// Under ASP.NET hosting the search starts in a subfolder of the
						// application's physical root; otherwise it starts in the folder of the
						// executing assembly.
						string directory = HostingEnvironment.IsHosted ? Path.Combine(HostingEnvironment.ApplicationPhysicalPath, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222642)) : Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
						text = FindFile(fileName, directory);
					}
					// When no file is found, nothing is cached and null is returned, so a later
					// call repeats the whole search.
					if (File.Exists(text))
					{
						value = new LanguageResourceFile(text);
						resourceFiles.Add(fileName, value);
					}
				}
			}
			return value;
		}
	}
}
