/*
 * Declares Collect, taking FittingGroup items plus two MEPCurveType lists, one for profile curve
 * types, with no return value.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace PlPlacer.Interfaces
{
	public interface IFittingCurveTypeCollector
	{
		void Collect(List<FittingGroup> DetailItems, List<MEPCurveType> CurveTypes, List<MEPCurveType> ProfileCurveTypes);
	}
}
