using Autodesk.Revit.DB;

namespace RevitModelTools
{
    public static class DefinitionRcExtensions
    {
        #region IsBison - IsSharedParam - IsExternal
        public static bool IsBuiltInParameter(this Definition definition)
        {
            // Built-in means an InternalDefinition that carries a real BuiltInParameter. An
            // ExternalDefinition is never built-in.
            return definition is InternalDefinition inDef && inDef.BuiltInParameter != BuiltInParameter.INVALID;
        }

        public static bool IsSharedParameter(this Definition definition)
        {
            // Any InternalDefinition without a BuiltInParameter counts as shared. An
            // ExternalDefinition returns false here too, so check it with IsExternalDefinition.
            return definition is InternalDefinition inDef && inDef.BuiltInParameter == BuiltInParameter.INVALID;
        }

        public static bool IsExternalDefinition(this Definition definition)
        {
            return definition is ExternalDefinition;
        }
        #endregion All Rc Extensions
    }
}
