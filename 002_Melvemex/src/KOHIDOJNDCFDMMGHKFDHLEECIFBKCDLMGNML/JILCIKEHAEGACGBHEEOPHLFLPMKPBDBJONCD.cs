using Autodesk.Revit.DB;

namespace KOHIDOJNDCFDMMGHKFDHLEECIFBKCDLMGNML
{
    /// <summary>Category helpers.</summary>
    public static class JILCIKEHAEGACGBHEEOPHLFLPMKPBDBJONCD
    {
        /// <summary>True when the category is the given built-in category; false for no category.</summary>
        public static bool CDMPDCCLIENOCOPCKEDIGCBOINEFOMIMCBEE(this Category category, BuiltInCategory builtInCategory) =>
            category?.Id != null && category.Id.IntegerValue == (int)builtInCategory;
    }
}
