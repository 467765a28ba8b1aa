// Stand-in for the vendor SDK's double-layer exchange service (Melvemex.SDK, not served): it turns the
// selected elements into the virtual nodes the node solver sends to its service. Here the nodes are
// found locally from the elements' end connectors; the service itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvemex.NodeSolver.TransferLayer.DTO;
using Melvemex.Tools.NSHelper.DataContracts.NAEntities;

namespace Melvemex.SDK.Common.Webservices.DoubleLayerExchange.Wrapper
{
    public interface IDoubleLayerExchangeWrapper
    {
        IList<DTONode> HandleRegisterToVirtualNodes(IList<DTORegister> registers);

        bool HasWrapperFailed();

        void Html(bool value);
    }

    /// <summary>Calls the client and remembers whether it failed or left ends without a partner.</summary>
    public class DoubleLayerExchangeWrapper : IDoubleLayerExchangeWrapper
    {
        private readonly DoubleLayerExchangeClient client;
        private bool failed;
        private bool html = true;

        public DoubleLayerExchangeWrapper(DoubleLayerExchangeClient client)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IList<DTONode> HandleRegisterToVirtualNodes(IList<DTORegister> registers)
        {
            try
            {
                IList<DTONode> nodes = client.RegisterToVirtualNodes(registers, out bool unmatchedEnds);
                failed = unmatchedEnds;
                return nodes;
            }
            catch (Exception)
            {
                failed = true;
                return new List<DTONode>();
            }
        }

        public bool HasWrapperFailed() => failed;

        /// <summary>Whether a failure is reported with the HTML page; the callers switch it off.</summary>
        public void Html(bool value) => html = value;
    }

    public class DoubleLayerExchangeClient
    {
        /// <summary>Ends farther apart than this (feet) don't make a node.</summary>
        private const double MaxDistance = 1.0;

        /// <summary>
        /// A fitting makes a node that replaces it, at its connectors (owned by what they join). Open
        /// ends of pipes, or ends joined directly to another selected pipe, that lie within
        /// <see cref="MaxDistance"/> of each other make a node; directly joined ends mark it with
        /// int.MinValue (nothing to replace, the joins are freed first). An open end with no partner
        /// sets <paramref name="unmatchedEnds"/>.
        /// </summary>
        public IList<DTONode> RegisterToVirtualNodes(IList<DTORegister> registers, out bool unmatchedEnds)
        {
            List<DTONode> nodes = new List<DTONode>();
            HashSet<int> curveIds = new HashSet<int>(registers.OfType<DTOCurveRegister>().Select(r => r.Id));
            List<Tuple<DTORegister, DTOConnector>> ends = new List<Tuple<DTORegister, DTOConnector>>();
            foreach (DTORegister register in registers)
            {
                if (!(register is DTOCurveRegister))
                {
                    DTONode node = new DTONode { ElementIdToBeReplaced = register.Id };
                    node.NodeLocation.AddRange(register.Connectors.Select(c => Location(c, c.ConnectedElementId, register.Id, 0d)));
                    nodes.Add(node);
                    continue;
                }
                ends.AddRange(register.Connectors.Where(c => c.IsEnd && (c.ConnectedElementId < 0 || curveIds.Contains(c.ConnectedElementId))).Select(c => Tuple.Create(register, c)));
            }
            unmatchedEnds = false;
            while (ends.Count > 0)
            {
                Tuple<DTORegister, DTOConnector> first = ends[0];
                List<Tuple<DTORegister, DTOConnector>> group = ends.Where(e => e.Item1.Id != first.Item1.Id && (e.Item2.Origin - first.Item2.Origin).Length <= MaxDistance).ToList();
                group.Insert(0, first);
                ends.RemoveAll(group.Contains);
                if (group.Count < 2)
                {
                    unmatchedEnds |= first.Item2.ConnectedElementId < 0;
                    continue;
                }
                DTONode node = new DTONode { ElementIdToBeReplaced = group.Any(e => e.Item2.ConnectedElementId >= 0) ? int.MinValue : 0 };
                node.NodeLocation.AddRange(group.Select(e => Location(e.Item2, e.Item1.Id, 0, ((DTOCurveRegister)e.Item1).Length)));
                nodes.Add(node);
            }
            return nodes;
        }

        private static DTONodeLocation Location(DTOConnector connector, int owner, int oldOwner, double pipeLength)
        {
            return new DTONodeLocation { Origin = connector.Origin, Direction = connector.Direction, OwnerElementId = owner, OldOwnerElementId = oldOwner, PipeLength = pipeLength };
        }
    }
}
