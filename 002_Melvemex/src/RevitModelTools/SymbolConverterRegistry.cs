using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitModelTools
{
	/// <summary>
	/// Holds the converters in registration order; the first one that accepts a fitting type does
	/// the conversion.
	/// </summary>
	public class SymbolConverterRegistry : List<IFamilyConverter>
	{
		private static SymbolConverterRegistry _instance;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SymbolConverterRegistry()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static SymbolConverterRegistry()
		{
			GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SymbolConverterRegistry Instance()
		{
			// Lazy creation with no lock, so first access is meant for a single thread.
			if (RevitModelTools.SymbolConverterRegistry._instance == null)
			{
				RevitModelTools.SymbolConverterRegistry._instance = new RevitModelTools.SymbolConverterRegistry();
			}
			return RevitModelTools.SymbolConverterRegistry._instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ConvertSymbol(UIApplication application, Document document, ref FamilySymbol symbol)
		{
			foreach (IFamilyConverter converter in this)
			{
				// Only the first matching converter runs; if none match, the symbol is left
				// unchanged.
				if (converter.CanConvert(symbol))
				{
					converter.Convert(application, document, ref symbol);
					return;
				}
			}
		}
	}
}
