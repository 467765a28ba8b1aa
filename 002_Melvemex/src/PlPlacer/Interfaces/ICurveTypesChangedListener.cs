/*
 * Receives change notices as two lists: removed curve types first, then added curve types.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace PlPlacer.Interfaces
{
	public interface ICurveTypesChangedListener
	{
		void OnCurveTypesChanged(List<MEPCurveType> RemovedTypes, List<MEPCurveType> AddedTypes);
	}
}
