/*
 * Converts autorouting model values into Revit routing-preference types: fitting kinds into rule
 * groups, diameter conditions into a primary size criterion, and branch kinds into preferred
 * junction types. Each method is static and keeps no state.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Placer.Extensions;
using Melvemex.Autorouting.TL;

namespace Placer.Routing {
  public class RoutingPreferenceConverter {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static RoutingPreferenceRuleGroupType ToRuleGroupType(TLOFittingType a) {
      RoutingPreferenceRuleGroupType b;
      switch(a) {
        case TLOFittingType.Bend:
          b = RoutingPreferenceRuleGroupType.Elbows;
          break;
        case TLOFittingType.Coupling:
          b = RoutingPreferenceRuleGroupType.Unions;
          break;
        case TLOFittingType.DoubleTee:
          b = RoutingPreferenceRuleGroupType.Crosses;
          break;
        case TLOFittingType.EndPiece:
          b=RoutingPreferenceRuleGroupType.CapsAndPlugs;
          break;
        case TLOFittingType.Flange:
          b = RoutingPreferenceRuleGroupType.Undefined;
          break;
        case TLOFittingType.Reducer:
          b = RoutingPreferenceRuleGroupType.Transitions;
          break;
        case TLOFittingType.Saddle:
          b= RoutingPreferenceRuleGroupType.Junctions;
          break;
        case TLOFittingType.Tee:
          b = RoutingPreferenceRuleGroupType.Junctions;
          break;
        default:
          b= RoutingPreferenceRuleGroupType.Undefined;
          break;
      }


      return b;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PrimarySizeCriterion ToPrimarySizeCriterion(TLOAutoroutingPreferenceRuleConditions a) {
      PrimarySizeCriterion b = null;

      // A range is built only when both bounds are present; if either is missing, the criterion
      // covers all sizes.
      bool c = a.MinDiameter.HasValue && a.MaxDiameter.HasValue;
      if(c) {
        // The bounds are converted from millimetres to feet by dividing by 304.8, so Min 50 and
        // Max 100 become about 0.164 and 0.328.
        b = new PrimarySizeCriterion(a.MinDiameter.Value.MmToFeet(), a.MaxDiameter.Value.MmToFeet());
      } else {
        b = PrimarySizeCriterion.All();
      }




      return b;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PreferredJunctionType ToPreferredJunctionType(TLOBranchType a) {
      TLOBranchType b = a;
      PreferredJunctionType c;
      switch(b) {
        case TLOBranchType.Saddle:
          c = PreferredJunctionType.Tap;
          break;
        case TLOBranchType.Tee:
          c = PreferredJunctionType.Tee;
          break;
        default:
          // Branch kinds other than Saddle and Tee throw a plain Exception; its message contains
          // the enum type name, not the value that failed.
          throw new Exception(string.Format("{0} TLOBranchType is not handled", nameof(TLOBranchType)));
      }
      return c;
    }
  }
}
