using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace LanguageResolvers
{
	internal class LanguageAssemblyResolver : ILanguageFileResolver
	{
		private static readonly object SyncRoot = new object();

		private static readonly Dictionary<string, Dictionary<string, string>> FileNamesByDirectory = new Dictionary<string, Dictionary<string, string>>();

		private readonly string directory;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LanguageAssemblyResolver(Assembly assembly)
		{
			if (assembly == null)
			{
				throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222652));
			}
			directory = GetAssemblyDirectory(assembly);
			lock (SyncRoot)
			{
				if (!FileNamesByDirectory.ContainsKey(directory))
				{
					LoadLanguageFiles(directory);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetResourceFileName(int id)
		{
			// The top two bytes of the id become two characters that form the language key. For
			// example, 0x41420001 gives the characters 'A' (0x41) and 'B' (0x42).
			char c = (char)((id & 0xFF000000L) >> 24);
			char c2 = (char)((id & 0xFF0000) >> 16);
			string key = string.Format(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(10066), c, c2);
			// If the directory was never loaded, the indexer throws KeyNotFoundException. The
			// constructor always loads it first.
			if (!FileNamesByDirectory[directory].TryGetValue(key, out string value))
			{
				throw new LanguageResourceNotFoundException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222686) + key + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222738));
			}
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetResourceFileName(string key)
		{
			if (string.IsNullOrWhiteSpace(key))
			{
				throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16594));
			}
			if (key.Trim().Length < 2)
			{
				throw new ArgumentException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16594));
			}
			// Only the first two characters of the trimmed key select the language file. The rest
			// of the key is ignored here.
			string prefix = key.Trim().Substring(0, 2);
			if (!FileNamesByDirectory[directory].TryGetValue(prefix, out string value))
			{
				throw new LanguageResourceNotFoundException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222686) + prefix + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222738));
			}
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetAssemblyDirectory(Assembly assembly)
		{
			// CodeBase is turned into a local path, so URI-escaped characters in it are decoded.
			return Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void LoadLanguageFiles(string directory)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// The directory is registered before any files are scanned. If a scan fails, a partial
			// or empty map stays cached and is never rebuilt.
			FileNamesByDirectory.Add(directory, dictionary);
			string[] files = Directory.GetFiles(directory, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222796), SearchOption.TopDirectoryOnly);
			foreach (string path in files)
			{
				try
				{
					string[] manifestResourceNames = Assembly.LoadFrom(path).GetManifestResourceNames();
					foreach (string text in manifestResourceNames)
					{
						if (text.EndsWith(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222380), StringComparison.InvariantCultureIgnoreCase))
						{
							int startIndex = text.LastIndexOf(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222380), StringComparison.InvariantCultureIgnoreCase);
							// The two characters just before the matched suffix become the key. A
							// second assembly with the same two-letter code makes Add throw, and
							// the exception escapes from the constructor.
							string key = text.Substring(startIndex - 2, 2);
							dictionary.Add(key, Path.GetFileName(path));
						}
					}
				}
				catch (BadImageFormatException)
				{
				}
			}
		}
	}
}
