using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>Parameter definition helpers.</summary>
    public static class DefinitionHelpers
    {
        /// <summary>True when the definition is one of Revit's built-in parameters.</summary>
        public static bool IsBuiltInParameter(Definition definition) =>
            definition is InternalDefinition internalDefinition && internalDefinition.BuiltInParameter != BuiltInParameter.INVALID;
    }
}
