using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using ElementIdUtils = ALDLXMLSystem.ALR.ALElementId;

namespace PlPlacer.Revit
{

	/// <summary>
	/// Методы расширения перекрытия и потолка
	/// </summary>
	public static class CeilingAndFloorExtensions
	{
		/// <summary>
		/// Является ли потолком
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsCeiling(this CeilingAndFloor element)
		{
			// The element's Category is dereferenced without a null check.
			return element.Category.IsCategory(BuiltInCategory.OST_Ceilings);
		}

		/// <summary>
		/// Является ли перекрытием
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsFloor(this CeilingAndFloor element)
		{
			return element.Category.IsCategory(BuiltInCategory.OST_Floors);
		}


		/// <summary>
		/// Тип перекрытия
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HostObjAttributes GetHostType(this CeilingAndFloor element)
		{
			HostObjAttributes result = null;

			ElementId typeId = element.GetTypeId();

			// Elements without a valid type return null rather than throwing.
			if( false == ElementIdUtils.IsInvalid(typeId))
			{
				Element typeElement = element.Document.GetElement(typeId);

				// A type element that is not a HostObjAttributes also gives null.
				if( typeElement is HostObjAttributes )
				{
					result = typeElement as HostObjAttributes;
				}
			}

			return result;
		}

		/// <summary>
		/// Получить структуру перекрытия
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CompoundStructure GetStructure(this CeilingAndFloor element)
		{
			CompoundStructure result = null;

			HostObjAttributes ft = element.GetHostType();

			if( null != ft )
			{
				// This can still be null when the type has no layered structure.
				result = ft.GetCompoundStructure();
			}

			return result;
		}

		/// <summary>
		/// Определение слоя перекрытия
		/// </summary>
		/// <param name="element">Перекрытие</param>
		/// <param name="materialFunctionAssignment">Функция слоя перекрытия</param>
		/// <returns>Порядковый индекс слоя перекрытия или -1 если перекрытие не содержит слоя указанного типа</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int FindLayerIndex(this CeilingAndFloor element, MaterialFunctionAssignment materialFunctionAssignment)
		{
			int result = -1;

			CompoundStructure structure = element.GetStructure();

			if( null != structure )
			{
				IList<CompoundStructureLayer> layers = structure.GetLayers();
				// Only the first layer with the given function is found; later layers with the
				// same function are ignored.
				CompoundStructureLayer layer = layers.FirstOrDefault(item => item.Function == materialFunctionAssignment);

				if( null != layer )
				{
					// The index is a position in the GetLayers order and counts every layer,
					// including membrane layers.
					result = layers.IndexOf(layer);
				}
			}

			return result;
		}
	}
}
