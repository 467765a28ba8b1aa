using System;
using System.Globalization;
using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.Revit.BL.General;

namespace RevitModelTools
{
    public static class ParameterLookup
    {
        /// <summary>The element's shared parameter of that GUID, or null.</summary>
        public static Parameter GetParameter(Element element, Guid definitionId) => element.get_Parameter(definitionId);
    }

    public static class ParameterValueHelper
    {
        /// <summary>The value as text (numbers in the invariant culture); null when unset.</summary>
        public static string GetValueAsString(Parameter parameter) =>
            Convert.ToString(parameter.GetParameterValue(), CultureInfo.InvariantCulture);
    }
}
