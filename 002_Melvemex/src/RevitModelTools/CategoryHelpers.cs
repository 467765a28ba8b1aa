using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>Category helpers.</summary>
    public static class CategoryHelpers
    {
        /// <summary>True when the category is the given built-in category; false for no category.</summary>
        public static bool IsBuiltInCategory(this Category category, BuiltInCategory builtInCategory) =>
            category?.Id != null && category.Id.IntegerValue == (int)builtInCategory;
    }
}
