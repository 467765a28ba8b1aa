/*
 * Deletes or renames families in the Revit document passed to the constructor, making each change
 * through TransactionHelper.Wrap. Deleting removes a family's symbols and then the family, in one
 * transaction per family. Renaming appends a separator and a date stamp to the family name, made
 * unique among families, then gives each symbol the same stamp, renaming each in its own
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using PlPlacer.Extensions;
using PlPlacer.RevitSupport;
using static PlPlacer.Strings;
using Melvemex.MiriNor.Shared.Common;

namespace PlPlacer.Common
{
	internal class FamilyCleaner
	{
		private readonly Autodesk.Revit.DB.Document _document;

		/// <summary>
		/// Initializes a new instance of the <see cref="FamilyCleaner" /> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FamilyCleaner(Autodesk.Revit.DB.Document document)
		{
			_document = null;
			_document = document;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteFamilies(List<Autodesk.Revit.DB.Family> families)
		{
			foreach (Autodesk.Revit.DB.Family item in families)
			{
				DeleteFamily(item);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteFamily(Autodesk.Revit.DB.Family family)
		{
			// Symbols are deleted before the family that owns them, within the same transaction.
			TransactionHelper.Wrap(_document, StringTable.Get(223614), delegate
			{
				foreach (ElementId symbolId in family.GetFamilySymbolIds())
				{
					_document.Delete(symbolId);
				}
				_document.Delete(family.Id);
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RenameFamily(Autodesk.Revit.DB.Family family, DateTime? date)
		{
			string text;
			if (!date.HasValue)
			{
				// A missing date means the stamp uses the current local time.
				date = DateTime.Now;
			}
			text = DateStamp.Format(date.Value);
			// Symbols later receive the raw stamp, not this possibly numbered family name.
			string strNewUniqueName = GetUniqueName<Autodesk.Revit.DB.Family>(family.Name + StringTable.Get(11712) + text);
			TransactionHelper.Wrap(_document, StringTable.Get(223644), delegate
			{
				family.Name = strNewUniqueName;
			});
			RenameFamilySymbols(family, text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RenameFamilySymbols(Autodesk.Revit.DB.Family family, string suffix)
		{
			foreach (ElementId item in family.GetFamilySymbolIds())
			{
				Autodesk.Revit.DB.FamilySymbol familySymbol = _document.GetElement(item) as Autodesk.Revit.DB.FamilySymbol;
				string strNewUniqueName = GetUniqueName<Autodesk.Revit.DB.FamilySymbol>(familySymbol.Name + StringTable.Get(11712) + suffix);
				TransactionHelper.Wrap(_document, StringTable.Get(223692), delegate
				{
					familySymbol.Name = strNewUniqueName;
				});
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetUniqueName<TElement>(string name) where TElement : Autodesk.Revit.DB.Element
		{
			string text = name;
			// Tries the base name, then the base, separator and 0, 1, 2 and so on, each rebuilt
			// from the base: if "A" and "A"+sep+"0" exist, "A"+sep+"1" is returned. Matching
			// ignores case and only looks at elements of type TElement.
			for (int i = 0; BrarivoPlPlacer.Extensions.DocumentExtensions.GetElementsByName<TElement>(_document, text, StringComparison.OrdinalIgnoreCase).Any(); i++)
			{
				text = name + StringTable.Get(11712) + i;
			}
			return text;
		}
	}
}
