/*
 * Maps a Localization value to one language code, and to an ordered list that starts with that
 * code. For NL, RO, FR, DE and BE the list goes on with further string-table entries.
 */
using System.Runtime.CompilerServices;
using ResourceStrings;
using Melvemex.Shared.General;

namespace PlPlacer
{
	public static partial class LocalizationExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] GetLanguageCodes(this Localization localization)
		{
			// Every list starts with GetLanguageCode's result. NL, RO, FR and DE then add entry
			// 4800, the same string GetLanguageCode returns for UK and unknown values. BE puts
			// entry 27310 before it, and UK and the default case return only their own code.
			switch (localization)
			{
			case Localization.NL:
				return new string[2]
				{
					GetLanguageCode(localization),
					StringTable.Get(4800)
				};
			case Localization.RO:
				return new string[2]
				{
					GetLanguageCode(localization),
					StringTable.Get(4800)
				};
			case Localization.BE:
				return new string[3]
				{
					GetLanguageCode(localization),
					StringTable.Get(27310),
					StringTable.Get(4800)
				};
			case Localization.FR:
				return new string[2]
				{
					GetLanguageCode(localization),
					StringTable.Get(4800)
				};
			case Localization.DE:
				return new string[2]
				{
					GetLanguageCode(localization),
					StringTable.Get(4800)
				};
			case Localization.UK:
				return new string[1] { GetLanguageCode(localization) };
			default:
				return new string[1] { GetLanguageCode(localization) };
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetLanguageCode(this Localization localization)
		{
			// UK and any value not listed share entry 4800.
			return localization switch
			{
				Localization.NL => StringTable.Get(27324), 
				Localization.RO => StringTable.Get(27338), 
				Localization.BE => StringTable.Get(27352), 
				Localization.FR => StringTable.Get(27366), 
				Localization.DE => StringTable.Get(27380), 
				Localization.UK => StringTable.Get(4800), 
				_ => StringTable.Get(4800), 
			};
		}
	}
}
