using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace PlPlacer.PlacingRainWaterPipeSystems {
   /// <summary>
   /// A parameter of the rain-water pipe families, described by its TL definition. The plain
   /// parameter is found by its definition name; ALTLRainWaterPipeParameter overrides the lookups
   /// to try its shared GUID first.
   /// </summary>
   public class ALTLParameter {
      public TLOParameterDefinition Definition { get; }
      public virtual bool IsShared {
         get {
            return false;
         }
      }
      protected ALTLParameter(TLOParameterDefinition definition) {
         Definition = definition;
      }
      public virtual Parameter GetParameter(FamilyInstance familyInstance) {
         return familyInstance.LookupParameter(Definition.Name);
      }
      public virtual Parameter GetParameter(FamilySymbol familySymbol) {
         return familySymbol.LookupParameter(Definition.Name);
      }
      public virtual FamilyParameter GetParameter(FamilyManager familyManager) {
         return familyManager.get_Parameter(Definition.Name);
      }
   }
}
