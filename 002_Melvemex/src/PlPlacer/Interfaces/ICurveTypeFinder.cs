/*
 * Declares Find, which takes a list of MEPCurveType and returns nothing.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace PlPlacer.Interfaces
{
	public interface ICurveTypeFinder
	{
		void Find(List<MEPCurveType> MepType);
	}
}
