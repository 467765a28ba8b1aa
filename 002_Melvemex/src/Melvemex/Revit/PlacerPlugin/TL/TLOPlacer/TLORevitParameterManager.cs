using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;

using Melvemex.Autorouting.TL;

using UnitConverter = BrarivoPlPlacer.CoreExtensions.RevitUnitConverter;

namespace Melvemex.Revit.PlacerPlugin.TL.TLOPlacer
{
    /// <summary>
    /// Writes the parameter values of a family content into a family symbol of the project or into
    /// the current type of a family document. Each value is found by its definition's shared
    /// parameter GUID, else by its name; doubles are converted from the definition's unit.
    /// </summary>
    internal class TLORevitParameterManager
    {
        public TLORevitParameterManager(PlacerOptimizedDataAccess.TLOOptimizedFamilyAccess familyAccess)
        {
            TLOPlacerContract.IsNotNull(familyAccess, nameof(familyAccess));
        }

        public void UpdateFamilySymbolParameters(
            FamilySymbol familySymbol,
            IReadOnlyDictionary<Guid, TLOParameterDefinition> parameters,
            TLOParametersContent parametersContent)
        {
            foreach (var pair in parametersContent.ParametersValues)
            {
                var definition = GetDefinition(parameters, pair.Key);
                var parameter = familySymbol.get_Parameter(definition.SharedParameterGuid) ??
                    familySymbol.LookupParameter(definition.Name);

                switch (ToRevitValue(definition, parameter?.Definition.Name, pair.Value))
                {
                    case double value: parameter.Set(value); break;
                    case int value: parameter.Set(value); break;
                    case string value: parameter.Set(value); break;
                }
            }
        }

        public void UpdateFamilySymbolParameters(
            Document familyDocument,
            IReadOnlyDictionary<Guid, TLOParameterDefinition> parameters,
            TLOParametersContent parametersContent)
        {
            FamilyManager familyManager = familyDocument.FamilyManager;

            foreach (var pair in parametersContent.ParametersValues)
            {
                var definition = GetDefinition(parameters, pair.Key);
                var parameter = familyManager.get_Parameter(definition.SharedParameterGuid) ??
                    familyManager.get_Parameter(definition.Name);

                switch (ToRevitValue(definition, parameter?.Definition.Name, pair.Value))
                {
                    case double value: familyManager.Set(parameter, value); break;
                    case int value: familyManager.Set(parameter, value); break;
                    case string value: familyManager.Set(parameter, value); break;
                }
            }
        }

        static TLOParameterDefinition GetDefinition(IReadOnlyDictionary<Guid, TLOParameterDefinition> parameters, Guid key)
        {
            if (!parameters.TryGetValue(key, out var definition))
            {
                throw new ArgumentException(string.Format("The family definition has no parameter {0}.", key));
            }

            return definition;
        }

        /// <summary>The value as Revit stores it; a parameter the family lacks is an error.</summary>
        static object ToRevitValue(TLOParameterDefinition definition, string parameterName, object value)
        {
            if (parameterName is null)
            {
                throw new ArgumentException(string.Format("The family has no parameter {0}.", definition.Name));
            }

            switch (value)
            {
                case double number:
                    return UnitConverter.ToInternalUnits(number, definition.UnitType, (ParameterType)definition.ParameterType);
                case int _:
                case long _:
                    return Convert.ToInt32(value);
                default:
                    return value as string;
            }
        }
    }
}
