using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace KGKICIFJCHAOCFFDCINGEENJDMGGABIDDKFI
{
    /// <summary>Writes a fitting content's instance values into the parameters of a placed fitting.</summary>
    internal class IHLNAKHIIOIOBJHLBPBDKGJHPCPMKOGHMJEA
    {
        private readonly FamilyInstance instance;

        public IHLNAKHIIOIOBJHLBPBDKGJHPCPMKOGHMJEA(FamilyInstance instance)
        {
            this.instance = instance;
        }

        /// <summary>
        /// Each value goes to the instance parameter of its definition (by shared-parameter GUID, else by name);
        /// numbers are converted from the definition's unit to Revit's internal one.
        /// </summary>
        public void GKCCJIFKFCJCBOKNHOBIJHLGMKDKFJCKALND(TLOFittingFamilyInstanceContent content)
        {
            foreach (KeyValuePair<Guid, object> entry in content.FamilyInstanceValues)
            {
                TLOParameterDefinition definition = content.FittingFamilyContent.FamilyDefinition.Parameters[entry.Key];
                Parameter parameter = (definition.SharedParameterGuid != Guid.Empty ? instance.get_Parameter(definition.SharedParameterGuid) : null) ?? instance.LookupParameter(definition.Name);
                if (parameter == null || parameter.IsReadOnly)
                {
                    continue;
                }
                switch (parameter.StorageType)
                {
                    case StorageType.Double:
                        parameter.Set(BrarivoPlPlacer.CoreExtensions.RevitUnitConverter.ToInternalUnits(Convert.ToDouble(entry.Value), definition.UnitType, (ParameterType)definition.ParameterType));
                        break;
                    case StorageType.Integer:
                        parameter.Set(Convert.ToInt32(entry.Value));
                        break;
                    case StorageType.String:
                        parameter.Set(Convert.ToString(entry.Value));
                        break;
                    case StorageType.ElementId:
                        parameter.Set(entry.Value as ElementId ?? new ElementId(Convert.ToInt32(entry.Value)));
                        break;
                }
            }
        }
    }
}
