/*
 * Exposes GetUpdateAction returning an AutoRoutingUpdateActionPlacingFamilySymbol; a class also
 * implementing IUpdateActionProvider must implement one of the two explicitly.
 */
using Autodesk.Revit.DB;
using Melvemex.Revit.Autorouting.Interfaces;
using Melvemex.Autorouting.TL;

namespace PlPlacer.Interfaces
{
	public interface IPlacingFamilySymbolUpdateActionProvider
	{
		AutoRoutingUpdateActionPlacingFamilySymbol GetUpdateAction();
	}
}
