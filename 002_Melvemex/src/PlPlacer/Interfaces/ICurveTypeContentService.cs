/*
 * Declares two Revit document operations: applying a TLOAutoroutingContainer to an MEPCurveType,
 * and resolving a FamilySymbol from TLOFamilyContentBase content plus a device string.
 */
using Autodesk.Revit.DB;
using Melvemex.Autorouting.TL;

namespace PlPlacer.Interfaces
{
	public interface ICurveTypeContentService
	{
		void ApplyAutoroutingContainer(global::Autodesk.Revit.DB.Document doc, MEPCurveType MepCurveType, global::Melvemex.Autorouting.TL.TLOAutoroutingContainer autoroutingContainer);

		FamilySymbol GetFamilySymbol(Autodesk.Revit.DB.Document doc, TLOFamilyContentBase tloFamily, string device);
	}
}
