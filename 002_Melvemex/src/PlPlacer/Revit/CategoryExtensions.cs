using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace PlPlacer.Revit
{
	/// <summary>
	/// Методы расширения категорий
	/// </summary>
	public static class CategoryExtensions
	{
		/// <summary>
		/// Перевести целочисленное значение Id в перечисление BuiltInCategory
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BuiltInCategory ToBuiltInCategory(this Category category)
		{
			BuiltInCategory bic = BuiltInCategory.INVALID;

			// Ids that are not defined members of BuiltInCategory, such as user-made categories,
			// and a null category both map to INVALID.
			if( null != category && Enum.IsDefined(typeof(BuiltInCategory), category.Id.IntegerValue) )
			{
				bic = (BuiltInCategory)category.Id.IntegerValue;
			}

			return bic;
		}

		/// <summary>
		/// Сравнение перечислимых значений категорий
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCategory(this Category category, BuiltInCategory builtInCategory)
		{
			// Compares the raw id, so a category that is not built in never matches a defined
			// value.
			return category.Id.IntegerValue == (int)builtInCategory;
		}

		/// <summary>
		/// Скрыта ли категория в виде
		/// </summary>
		/// <param name="category">Категория</param>
		/// <param name="view">Вид</param>
		/// <returns>Истина, если категория скрыта</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsHiddenInView(this Category category, View view)
		{
			// Смотрим текущую категорию и всех ее родителей на предмет скрытия

			bool isHidden = false;
			while( null != category && !isHidden )
			{
				// A category whose visibility cannot be controlled in the view is counted as
				// hidden, and a hidden parent hides all its subcategories.
				isHidden = !category.get_AllowsVisibilityControl(view) || !category.get_Visible(view);
				category = category.Parent;
			}

			return isHidden;
		}
	}
}
