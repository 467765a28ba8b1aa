using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>Parameter value helpers.</summary>
    public static class ParameterValueHelpers
    {
        /// <summary>
        /// The parameter's value read as its storage type (double, int, string or ElementId); null
        /// for a parameter that stores nothing.
        /// </summary>
        public static object GetValue(Parameter parameter)
        {
            switch (parameter.StorageType)
            {
                case StorageType.Double: return parameter.AsDouble();
                case StorageType.Integer: return parameter.AsInteger();
                case StorageType.String: return parameter.AsString();
                case StorageType.ElementId: return parameter.AsElementId();
                default: return null;
            }
        }
    }
}
