/*
 * Helpers that map a Revit category to its BuiltInCategory, compare it with one, and test whether
 * it or any parent is hidden in a view.
 */
namespace BrarivoPlPlacer.Exts
{
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

	public static class CategoryExts
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BuiltInCategory GetBuiltInCategory(this Category category)
		{
			BuiltInCategory builtInCategory = BuiltInCategory.INVALID;
			// Ids outside the enum, or a null category, yield INVALID.
			if (category != null && System.Enum.IsDefined(typeof(BuiltInCategory), category.Id.IntegerValue))
				builtInCategory = (BuiltInCategory)category.Id.IntegerValue;
			return builtInCategory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Is(this Category category, BuiltInCategory builtInCategory)
		{
			// Has no null check, so a null category throws.
			return category.Id.IntegerValue == (int)builtInCategory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsHidden(this Category category, View view)
		{
			bool hidden = false;
			// Walks up the Parent chain and stops at the first category that is hidden or cannot
			// have its visibility controlled.
			for (; category != null && !hidden; category = category.Parent)
			{
				bool notVisible = !category.get_AllowsVisibilityControl(view) || !category.get_Visible(view);
				hidden = notVisible;
			}

			return hidden;
		}
	}
}
