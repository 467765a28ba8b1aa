/*
 * Wraps a shared-parameter definition so that instance, type and family-editor lookups can find
 * the parameter by its GUID. If the GUID lookup finds nothing, each lookup falls back to the
 * definition's name.
 */
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;
using System;

namespace PlPlacer.PlacingRainWaterPipeSystems {
   public class ALTLRainWaterPipeParameter : ALTLParameter {
      public Guid SharedParameterGuid { get; }
      public override bool IsShared {
         get {
            return true;
         }
      }
      /// <summary>
      /// The constructor is private, so instances can only come from Create, which first checks for
      /// a non-empty GUID.
      /// </summary>
      private ALTLRainWaterPipeParameter(TLOParameterDefinition parameter, Guid guidParameter) : base(parameter) {
         SharedParameterGuid = guidParameter;
      }
      public override Parameter GetParameter(FamilyInstance familyInstance) {
         // The GUID match comes first because it identifies the shared parameter even when a
         // parameter with the same name exists. The name lookup is the fallback.
         Parameter parameter = familyInstance.get_Parameter(SharedParameterGuid);
         if(parameter == null) {
            parameter = familyInstance.LookupParameter(Definition.Name);
         }
         return parameter;
      }
      public override Parameter GetParameter(FamilySymbol familySymbol) {
         Parameter parameter = familySymbol.get_Parameter(SharedParameterGuid);
         if(parameter == null) {
            parameter = familySymbol.LookupParameter(Definition.Name);
         }
         return parameter;
      }
      public override FamilyParameter GetParameter(FamilyManager familyManager) {
         FamilyParameter familyParameter = familyManager.get_Parameter(SharedParameterGuid);
         if(familyParameter == null) {
            familyParameter = familyManager.get_Parameter(Definition.Name);
         }
         return familyParameter;
      }
      public static ALTLRainWaterPipeParameter Create(TLOParameterDefinition parameter) {
         // A definition whose GUID is Guid.Empty gives null rather than an object, so callers must
         // check the result.
         ALTLRainWaterPipeParameter result = Guid.Empty != parameter.SharedParameterGuid ? new ALTLRainWaterPipeParameter(parameter, parameter.SharedParameterGuid) : null;
         return result;
      }
   }
}
