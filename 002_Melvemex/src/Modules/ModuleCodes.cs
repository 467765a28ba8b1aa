/*
 * Maps a module code string to a GlobalModule value. Seven distinct codes give DM, one gives EL,
 * and any other input, including null, gives Undefined.
 */
using Melvemex.MiriNor.Shared;

namespace Modules
{
	public static class ModuleCodes
	{
		public static class Parser
		{
			public static GlobalModule FromCode(string code)
			{
				// The == operator compares strings ordinally and case-sensitively, so a code that
				// differs only in letter case falls through to Undefined.
				if (code == EncodedStrings.StringTable.Get(252080) ||
					code == EncodedStrings.StringTable.Get(82604) ||
					code == EncodedStrings.StringTable.Get(11282) ||
					code == EncodedStrings.StringTable.Get(252088) ||
					code == EncodedStrings.StringTable.Get(12568) ||
					code == EncodedStrings.StringTable.Get(11354) ||
					code == EncodedStrings.StringTable.Get(81670))
				{
					return GlobalModule.DM;
				}
				if (code == EncodedStrings.StringTable.Get(252096))
				{
					return GlobalModule.EL;
				}
				return GlobalModule.Undefined;
			}
		}
	}
}
