/*
 * Exposes a single parameterless GetUpdateAction that returns an AutoRoutingUpdateAction.
 */
using Autodesk.Revit.DB;
using Melvemex.Revit.Autorouting.Interfaces;
using Melvemex.Autorouting.TL;

namespace PlPlacer.Interfaces
{
	public interface IUpdateActionProvider
	{
		AutoRoutingUpdateAction GetUpdateAction();
	}
}
