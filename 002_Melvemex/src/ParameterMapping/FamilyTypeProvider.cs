/*
 * Finds a family's types by name and duplicates a default type when a requested name is missing.
 * The types are loaded lazily into a name-keyed dictionary the first time they are needed. New
 * duplicates are added to that dictionary, so later lookups find them without reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using TransactionHelper = RevitTransactions.TransactionWrapper;

namespace ParameterMapping
{
	internal class FamilyTypeProvider
	{
		private readonly Family _family;
		private readonly Lazy<Dictionary<string, FamilySymbol>> _symbolsByName;
		private Dictionary<string, FamilySymbol> GetSymbolsByName() => _symbolsByName.Value;

		internal FamilyTypeProvider(Family family)
		{
			Validation.Guard.NotNull(family, Localization.StringTable.Get(223304));
			_family = family;
			_symbolsByName = new Lazy<Dictionary<string, FamilySymbol>>(LoadSymbols);
		}

		public FamilySymbol GetOrCreateSymbol(string name)
		{
			FamilySymbol newSymbol = null;
			string typeName = name;
			bool flag = GetSymbolsByName().ContainsKey(typeName);
			FamilySymbol result;
			if (flag)
			{
				result = GetSymbolsByName()[typeName];
			}
			else
			{
				// The source for a new type is the one named by string-table entry 9922, else the
				// first loaded type; in a family with no types defaultType is null, nothing is
				// duplicated and null is returned.
				FamilySymbol defaultType = GetSymbolsByName().ContainsKey(Localization.StringTable.Get(9922)) ? GetSymbolsByName()[Localization.StringTable.Get(9922)] : GetSymbolsByName().Values.FirstOrDefault();
				TransactionHelper.Wrap(_family.Document, Localization.StringTable.Get(223320), delegate
				{
					newSymbol = (defaultType?.Duplicate(typeName) as FamilySymbol);
					bool flag2 = newSymbol != null;
					if (flag2)
					{
						// Keyed by the duplicate's own Name so the cache stays consistent with how
						// LoadSymbols keys entries.
						GetSymbolsByName().Add(newSymbol.Name, newSymbol);
					}
				});
				result = newSymbol;
			}
			return result;
		}

		private Dictionary<string, FamilySymbol> LoadSymbols()
		{
			Dictionary<string, FamilySymbol> dictionary = _family.GetFamilySymbolIds().Select((ElementId x) => _family.Document.GetElement(x)).Cast<FamilySymbol>().ToDictionary((FamilySymbol e) => e.Name, (FamilySymbol e) => e);
			return dictionary;
		}
	}
}
