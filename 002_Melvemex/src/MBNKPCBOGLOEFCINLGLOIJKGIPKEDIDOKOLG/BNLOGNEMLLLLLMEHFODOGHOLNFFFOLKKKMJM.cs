using Melvemex.Revit.Autorouting.Interfaces;

namespace MBNKPCBOGLOEFCINLGLOIJKGIPKEDIDOKOLG
{
    /// <summary>
    /// The update policy the command setup gives the autorouting placer: a content whose families differ from
    /// the model's is always brought in (as PlPlacer.Placement.AlwaysUpdateAutoRoutingPolicy, whose file stays out).
    /// </summary>
    public class BNLOGNEMLLLLLMEHFODOGHOLNFFFOLKKKMJM : PlPlacer.Interfaces.IUpdateActionProvider
    {
        public AutoRoutingUpdateAction GetUpdateAction() => AutoRoutingUpdateAction.Yes;
    }
}
