using Melvemex.Shared.General.BusinessLayer.Configuration;
using Melvemex.Shared.General.LanguageSystem;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RevitModelTools
{

	/// <summary>
	/// Process-wide singleton; the static constructor builds the only instance, so GetInstance
	/// never returns null once the type is loaded.
	/// </summary>
	public sealed class PlacerLanguage
	{
		private static readonly PlacerLanguage instance;

		private BLLanguageManager languageManager;

		private string localisationLanguage;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PlacerLanguage()
		{
			languageManager = new BLLanguageManager();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PlacerLanguage GetInstance()
		{
			return instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetText(int id)
		{
			return languageManager.GetById(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251752), id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetLocalisationLanguage()
		{
			// Cached after the first non-empty answer; a null or empty result is not cached, so
			// the manager is asked again on the next call.
			if (string.IsNullOrEmpty(localisationLanguage))
			{
				localisationLanguage = languageManager.GetLocalisationLanguage(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251752));
			}
			return localisationLanguage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<string> GetLanguageCodes()
		{
			// Keeps only the first five characters of each language key, so every key must be at
			// least five characters long or Substring throws; two keys sharing that prefix yield
			// duplicate codes.
			return from string strCode in languageManager.GetLanguages(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(251752)).Keys
				select strCode.Substring(0, 5);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasLanguageKey(string key)
		{
			// A code of -1 from the shared language singleton means the key is unknown.
			return LanguageSingleton.GetInstance().GetCodeByKey(key) != -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static PlacerLanguage()
		{
			instance = new PlacerLanguage();
		}
	}
}
