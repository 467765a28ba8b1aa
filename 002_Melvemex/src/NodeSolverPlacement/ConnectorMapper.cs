using System.Collections.Generic;
using Autodesk.Revit.DB;
using Melvemex.NodeSolver.TransferLayer.DTO;

namespace NodeSolverPlacement
{
    /// <summary>
    /// One placed fitting of a solution: its element id, each solution connection paired with the
    /// fitting's connector that points the same way, and whether it was already chained.
    /// </summary>
    public class ConnectorMapper
    {
        private bool beingConnected;

        public ConnectorMapper(ElementId id)
        {
            Id = id;
            ConnectorPairs = new List<KeyValuePair<DTOConnection, Connector>>();
        }

        public ElementId Id { get; }

        public List<KeyValuePair<DTOConnection, Connector>> ConnectorPairs { get; }

        public bool IsBeingConnected() => beingConnected;

        public void SetBeingConnected(bool value) => beingConnected = value;
    }
}
