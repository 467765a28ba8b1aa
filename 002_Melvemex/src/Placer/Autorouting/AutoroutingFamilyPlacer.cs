/*
 * Sets up autorouting for an MEP curve type and loads fitting families, handing the work to an
 * AutoroutingManager that the constructor builds from the content builder and definition loader.
 * Both public methods pass a fresh change dictionary to a manager setup call. They then run a
 * fallback step only when IsPreferredBranchElbowConfigActive returns true. LoadFamilySymbol then
 * looks up the requested symbol by name in whichever family it ends up with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FamilyTypeCreation;
using ArgumentGuards;
using FamilyLoadingServices;
using AutoroutingManagement;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Melvemex.Autorouting.TL;
using Melvemex.Revit.Autorouting.Interfaces;

namespace Placer.Autorouting {
  public class AutoroutingFamilyPlacer : IFamilyTypeCreator {
    readonly PlPlacer.Interfaces.IUpdateActionProvider updateActionProvider;
    /// <summary>
    /// Built in the constructor rather than injected, and shares the same namePatterns instance as
    /// the field below.
    /// </summary>
    readonly AutoroutingManager placingStrategy;
    readonly IFamilyContentBuilder namePatterns;
    readonly IFamilyLoadListener mepConverter;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AutoroutingFamilyPlacer(PlPlacer.Interfaces.IUpdateActionProvider updateActionProvider, IFamilyContentBuilder namePatterns,
      IFamilyDefinitionLoader mepCurvesMap, IFamilyLoadListener mepConverter) {
      // Every dependency goes through Guard.NotNull before any field is assigned.
      Guard.NotNull(updateActionProvider, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227178));
      Guard.NotNull(namePatterns, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(225040));
      Guard.NotNull(mepCurvesMap, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227232));
      Guard.NotNull(mepConverter, OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(225094));

      this.namePatterns = namePatterns;
      this.updateActionProvider = updateActionProvider;
      placingStrategy = new AutoroutingManager(this.namePatterns, mepCurvesMap);
      this.mepConverter = mepConverter;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ApplyRoutingPreferences(Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.MEPCurveType mepCurveType, TLOAutoroutingContainer container) {
      Dictionary<string, bool> changes = new Dictionary<string, bool>();
      // SetupAutorouting receives the empty changes dictionary, which is then scanned for any true
      // value.
      placingStrategy.SetupAutorouting(document, mepCurveType, container, changes);

      bool needsUpdate = placingStrategy.IsPreferredBranchElbowConfigActive(document, container);
      if (needsUpdate) {
        bool anyChanged = changes.Any(kvp => kvp.Value);
        // The provider is only called when some entry is true; for example, {"x": false} goes
        // straight to Yes without calling updateActionProvider.
        AutoRoutingUpdateAction action = anyChanged
          ? updateActionProvider.GetUpdateAction()
          : AutoRoutingUpdateAction.Yes;
        switch (action) {
          case AutoRoutingUpdateAction.No:
            break;
          case AutoRoutingUpdateAction.Yes:
            placingStrategy.BaseMappingFallback(document, mepCurveType, container);
            break;
          case AutoRoutingUpdateAction.All:
            List<Autodesk.Revit.DB.MEPCurveType> mepCurveTypes = null;
            placingStrategy.SetActiveContentSetFallback(document, mepCurveTypes);
            break;
          default:
            // Any enum value other than No, Yes or All ends here.
            throw new ArgumentOutOfRangeException();
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Autodesk.Revit.DB.FamilySymbol LoadFamilySymbol(Autodesk.Revit.DB.Document document, TLOFamilyContentBase familyContent, string symbolName) {
      Dictionary<string, bool> changes = new Dictionary<string, bool>();
      // This family is the result unless the fallback below replaces it.
      Autodesk.Revit.DB.Family family = placingStrategy.CreateGenericModel(document, familyContent, changes, false);

      bool needsUpdate = placingStrategy.IsPreferredBranchElbowConfigActive(document, familyContent);
      if (needsUpdate) {
        bool anyChanged = changes.Any(kvp => kvp.Value);
        // With the action fixed to Yes, the family from ConfigureAutoroutingFallback replaces the
        // created one whenever the check above holds.
        AutoRoutingUpdateActionPlacingFamilySymbol action = AutoRoutingUpdateActionPlacingFamilySymbol.Yes;
        switch (action) {
          case AutoRoutingUpdateActionPlacingFamilySymbol.No:
            break;
          case AutoRoutingUpdateActionPlacingFamilySymbol.Yes:
            family = placingStrategy.ConfigureAutoroutingFallback(document, familyContent);
            break;
          default:
            throw new ArgumentOutOfRangeException();
        }
      }

      // The symbol is looked up in the final family, so it comes from the fallback family when
      // that branch ran.
      Autodesk.Revit.DB.FamilySymbol symbol = namePatterns.FindSymbol(family, symbolName);
      return symbol;
    }
  }
}
