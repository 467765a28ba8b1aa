using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using PlPlacer.Parameters;

namespace PlPlacer.Revit
{
	/// <summary>
	/// Методы расширения обновления семейства
	/// </summary>
	public static class FamilySymbolExtensions
	{
		/// <summary>
		/// Получить экземпляр параметра Семейство
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Parameter GetFamilyParameter(this FamilySymbol symbol)
		{
			return symbol.get_Parameter(PlacerParameters.FamilyParameter.GetGuid());
		}

		/// <summary>
		/// Существует ли параметр семейства
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasFamilyParameter(this FamilySymbol symbol)
		{
			return (null != symbol.GetFamilyParameter());
		}

		/// <summary>
		/// Получить значение параметра Семейство
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetFamilyParameterValue(this FamilySymbol symbol)
		{
			// Returns an empty string when the parameter is missing, while GetTypeParameterValue
			// returns null in that case.
			string result = string.Empty;

			Parameter p = symbol.GetFamilyParameter();

			if( null != p )
			{
				result = p.AsString();
			}

			return result;
		}

		/// <summary>
		/// Получить экземпляр параметра Тип
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Parameter GetTypeParameter(this FamilySymbol symbol)
		{
			return symbol.get_Parameter(PlacerParameters.TypeParameter.GetGuid());
		}

		/// <summary>
		/// Существует ли параметр Тип
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasTypeParameter(this FamilySymbol symbol)
		{
			return (null != symbol.GetTypeParameter());
		}

		/// <summary>
		/// Получить значение параметра Тип
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetTypeParameterValue(this FamilySymbol symbol)
		{
			// Returns null when the parameter is missing; callers must not treat this the same as
			// GetFamilyParameterValue.
			string result = null;

			Parameter p = symbol.GetTypeParameter();

			if( null != p )
			{
				result = p.AsString();
			}

			return result;
		}

		/// <summary>
		/// Получить все экземпляры семейства в документе
		/// </summary>
		/// <param name="symbol">Символ семейства</param>
		/// <returns>Список экземпляров семейства</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<FamilyInstance> GetInstances(this FamilySymbol symbol)
		{
			// The category and class filters are fast filters placed ahead of the slower symbol
			// filter to narrow the set of elements first.
			ElementFilter filter = new LogicalAndFilter(new List<ElementFilter>()
			{
				new ElementCategoryFilter(symbol.Family.FamilyCategory.Id),
				new ElementClassFilter(typeof(FamilyInstance)),
				new FamilyInstanceFilter(symbol.Document, symbol.Id)
			});

			// The collector is lazy and is run on each enumeration, so results reflect the
			// document as it is at that moment.
			return new FilteredElementCollector(symbol.Document).WherePasses(filter).Cast<FamilyInstance>();
		}

		/// <summary>
		/// Получить все экземпляры семейства в виде
		/// </summary>
		/// <param name="symbol">Символ семейства</param>
		/// <param name="view">Вид</param>
		/// <returns>Список экземпляров семейства</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<FamilyInstance> GetInstances(this FamilySymbol symbol, View view)
		{
			ElementFilter filter = new LogicalAndFilter(new List<ElementFilter>()
			{
				new ElementCategoryFilter(symbol.Family.FamilyCategory.Id),
				new ElementClassFilter(typeof(FamilyInstance)),
				new FamilyInstanceFilter(symbol.Document, symbol.Id)
			});

			// Only elements visible in the view are collected; view must belong to the same
			// document as the symbol.
			return new FilteredElementCollector(symbol.Document, view.Id).WherePasses(filter).Cast<FamilyInstance>();
		}
	}
}
