using Autodesk.Revit.DB;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>Parameter definition helpers.</summary>
    public static class DDDKILDHPAIEAMIENDCPADKPDPBPOLEOHLND
    {
        /// <summary>True when the definition is one of Revit's built-in parameters.</summary>
        public static bool BEKHLJBFCCDFIKNINFIBCDJFCNHCHCBMKMOC(Definition definition) =>
            definition is InternalDefinition internalDefinition && internalDefinition.BuiltInParameter != BuiltInParameter.INVALID;
    }
}
