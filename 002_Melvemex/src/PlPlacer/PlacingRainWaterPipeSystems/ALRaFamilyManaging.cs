/*
 * Manages rain-water pipe families in a Revit document: it finds families by name, picks their
 * symbols, checks whether they are placed or outdated, and passes loading, removal and version
 * updates to a lazily created ALRaFamilyLoading. The outdated check and the version update both
 * read a product-line date from a symbol parameter, using an ALTLParameterReader built from the
 * system definition given to the constructor. The outdated check compares that date with the date
 * in a TLOFamilyVersionIdentification. The version update reads the date from the family's first
 * symbol and hands it to the loader.
 */
using Autodesk.Revit.DB;
using PlPlacer.Contracts;
using PlPlacer.Parameters;
using DocumentExtensions = BrarivoPlPlacer.Extensions.DocumentExtensions;
using PlPlacer.Utilities;
using Melvemex.Autorouting.TL;
using Melvemex.Tools.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using PlPlacer.Revit;
using Guard = Guarding.Guard;

namespace PlPlacer.PlacingRainWaterPipeSystems {
   public class ALRaFamilyManaging : IFamilyFinding, IFamilyVersioning, IFamilyLoading, IFamilyUsage {
      private readonly Document document;
      private readonly TLOSaveRainWaterPipeSystemDefinition systemDefinition;
      private ALRaFamilyLoading familyLoading;
      /// <summary>
      /// Created on first use, so a manager that only searches or inspects families never builds a
      /// loader; later calls reuse the same instance.
      /// </summary>
      private ALRaFamilyLoading FamilyLoading {
         get {
            if(familyLoading == null) {
               familyLoading = new ALRaFamilyLoading(document);
            }
            return familyLoading;
         }
      }
      public ALRaFamilyManaging(Document document, TLOSaveRainWaterPipeSystemDefinition tLOSaveRainWaterPipeSystemDefinition) {
         this.document = null;
         familyLoading = null;
         Guard.ArgumentNotNull(tLOSaveRainWaterPipeSystemDefinition, Translations.TextTable.GetText(223830));
         this.document = document;
         systemDefinition = tLOSaveRainWaterPipeSystemDefinition;
      }
      public bool IsFamilyOutdated(Family family, TLOFamilyVersionIdentification identification) {
         Guard.ArgumentNotNull(family, Translations.TextTable.GetText(223304));
         // Returns true on the first outdated symbol found. A symbol whose name equals the
         // localized text 9922 is skipped.
         foreach(ElementId id2 in family.GetFamilySymbolIds()) {
            FamilySymbol familySymbol = family.Document.GetElement(id2) as FamilySymbol;
            if(!(familySymbol?.Name == Translations.TextTable.GetText(9922))) {
               bool flag = IsOutdated(familySymbol, identification);
               if(flag) {
                  return true;
               }
            }
         }
         return false;
      }
      public Family FindFamily(string familyName) {
         // The name is trimmed and compared case-insensitively. No match gives null, and
         // SingleOrDefault throws if two families match.
         Family family = DocumentExtensions.GetElementsByName<Family>(document, familyName.Trim(), StringComparison.OrdinalIgnoreCase).SingleOrDefault();
         return family;
      }
      public void UpdateFamilyVersion(TLOFamilyDefinition familyDefinition, TLOFamilyVersionIdentification identification) {
         Family family = FindFamily(familyDefinition.FamilyName);
         // The version date is read from the found family's first symbol.
         UpdateFamilyVersion(family, identification);
      }
      public void LoadFamilies(List<Family> l) {
         Guard.ArgumentNotNull(l, Translations.TextTable.GetText(223878));
         FamilyLoading.LoadFamilies(l);
      }
      public void RemoveFamily(ref Family family) {
         FamilyLoading.RemoveFamily(family);
         // Setting the caller's variable to null through ref keeps the removed family from being
         // used again.
         family = null;
      }
      public bool IsInUse(Family family) {
         Guard.ArgumentNotNull(family, Translations.TextTable.GetText(223304));
         ISet<ElementId> familySymbolIds = family.GetFamilySymbolIds();
         // Any stops at the first symbol that has an instance, so the family counts as in use if
         // at least one of its types is placed.
         bool result = familySymbolIds.Select((ElementId elementId) => family.Document.GetElement(elementId) as FamilySymbol).Any((FamilySymbol familySymbol) => IsInUse(familySymbol));
         return result;
      }
      private bool IsInUse(FamilySymbol symbol) {
         bool result = FamilySymbolExtensions.GetInstances(symbol).Any();
         return result;
      }
      public FamilySymbol GetFamilySymbol(Family family, string strFamilySymbolName) {
         Guard.ArgumentNotNull(family, Translations.TextTable.GetText(223304));
         Document document = family.Document;
         // Cast throws if an id does not resolve to a FamilySymbol, and SingleOrDefault throws if
         // two symbol names differ only in case.
         FamilySymbol result = family.GetFamilySymbolIds().Select(item => document.GetElement(item)).Cast<FamilySymbol>().SingleOrDefault(item => string.Equals(item.Name, strFamilySymbolName, StringComparison.OrdinalIgnoreCase));
         return result;
      }
      public FamilySymbol GetFirstFamilySymbol(Family family) {
         Guard.ArgumentNotNull(family, Translations.TextTable.GetText(223304));
         Document document = family.Document;
         FamilySymbol result = document.GetElement(family.GetFamilySymbolIds().FirstOrDefault()) as FamilySymbol;
         return result;
      }
      private DateTime? GetProductlineDate(FamilySymbol symbol, TLOFamilyVersionIdentification identification) {
         ALTLParameterReader parameterReader = new ALTLParameterReader(this.systemDefinition);
         object value = parameterReader.GetParameterValue(symbol, identification.ProductlineDateParameter);
         string text = value as string;
         // A missing, blank or non-string parameter value leaves DateTime.MinValue, so a value is
         // always returned.
         DateTime value3 = DateTime.MinValue;
         if(!string.IsNullOrWhiteSpace(text)) {
            value3 = DateParsing.ParseDate(text);
         }
         DateTime? result = value3;
         return result;
      }
      private bool IsOutdated(FamilySymbol symbol, TLOFamilyVersionIdentification identification) {
         DateTime? dateTime = GetProductlineDate(symbol, identification);
         // A symbol counts as outdated when the identification's date is later than the symbol's.
         // For example, a blank parameter gives MinValue, so any later identification date marks
         // the symbol outdated.
         return !dateTime.HasValue ? true : (identification.ProductlineDate > dateTime.Value);
      }
      private void UpdateFamilyVersion(Family family, TLOFamilyVersionIdentification identification) {
         // First throws when the family has no symbols.
         FamilySymbol symbol = family.Document.GetElement(family.GetFamilySymbolIds().First()) as FamilySymbol;
         DateTime? productlineDate = GetProductlineDate(symbol, identification);
         FamilyLoading.UpdateFamilyVersion(family, productlineDate);
      }
   }
}
