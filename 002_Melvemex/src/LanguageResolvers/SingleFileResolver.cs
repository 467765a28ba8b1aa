using System;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;

namespace LanguageResolvers
{
	internal class SingleFileResolver : ILanguageFileResolver
	{
		private readonly string baseName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SingleFileResolver(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ArgumentNullException(OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222838));
			}
			baseName = name;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetResourceFileName(int id)
		{
			// Every id and every key resolve to the same single file name, so the argument is
			// ignored.
			return baseName + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222866);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetResourceFileName(string key)
		{
			return baseName + OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(222866);
		}
	}
}
