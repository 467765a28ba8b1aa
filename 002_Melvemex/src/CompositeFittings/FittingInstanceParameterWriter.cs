using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace CompositeFittings
{
    /// <summary>Writes a fitting content's instance values into the parameters of a placed fitting.</summary>
    internal class FittingInstanceParameterWriter
    {
        private readonly FamilyInstance instance;

        public FittingInstanceParameterWriter(FamilyInstance instance)
        {
            this.instance = instance;
        }

        /// <summary>
        /// Each value goes to the instance parameter of its definition (found as ParameterMapping finds it); numbers
        /// are converted from the definition's unit to Revit's internal one.
        /// </summary>
        public void ApplyParameterValues(TLOFittingFamilyInstanceContent content)
        {
            foreach (KeyValuePair<Guid, object> entry in content.FamilyInstanceValues)
            {
                TLOParameterDefinition definition = content.FittingFamilyContent.FamilyDefinition.Parameters[entry.Key];
                Parameter parameter = ParameterMapping.ParameterDefinitionExtensions.GetInstanceParameter(definition, instance);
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
