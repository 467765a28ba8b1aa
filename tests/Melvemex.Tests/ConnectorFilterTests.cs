using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using ConnectorFilters;
using ConnectorTools;
using Xunit;

namespace Melvemex.Tests
{
    public class ConnectorFilterTests
    {
        private static Connector NewConnector(Element owner, ConnectorType type)
        {
            return new Connector { Owner = owner, ConnectorType = type };
        }

        [Fact]
        public void EndConnectionFilter_AcceptsOnlyLinksToAnotherElement()
        {
            Element pipe = new Element { Id = new ElementId(1) };
            Element fitting = new Element { Id = new ElementId(2) };
            Connector pipeEnd = NewConnector(pipe, ConnectorType.End);
            Connector fittingEnd = NewConnector(fitting, ConnectorType.End);
            Connector sibling = NewConnector(pipe, ConnectorType.End);
            pipeEnd.ConnectTo(fittingEnd);
            pipeEnd.ConnectTo(sibling);

            IConnectionFilter filter = new EndConnectionFilter();

            Assert.True(filter.Matches(pipeEnd, fittingEnd));
            Assert.False(filter.Matches(pipeEnd, sibling));
            Assert.False(filter.Matches(pipeEnd, NewConnector(fitting, ConnectorType.End)));
            Assert.False(filter.Matches(NewConnector(pipe, ConnectorType.Curve), fittingEnd));
        }

        [Fact]
        public void EndOrCurveConnectionFilter_AcceptsLinkedCurveConnectorButNotLogical()
        {
            Element pipe = new Element { Id = new ElementId(1) };
            Element tap = new Element { Id = new ElementId(2) };
            Connector curve = NewConnector(pipe, ConnectorType.Curve);
            Connector logical = NewConnector(pipe, ConnectorType.Logical);
            Connector tapEnd = NewConnector(tap, ConnectorType.End);
            curve.ConnectTo(tapEnd);
            logical.ConnectTo(tapEnd);

            IConnectionFilter filter = new EndOrCurveConnectionFilter();

            Assert.True(filter.Matches(curve, tapEnd));
            Assert.False(filter.Matches(logical, tapEnd));
        }

        [Fact]
        public void ConnectorFilters_CheckTypeConnectionStateAndPipeSystem()
        {
            Element pipe = new Element { Id = new ElementId(1) };
            Connector end = NewConnector(pipe, ConnectorType.End);
            Connector curve = NewConnector(pipe, ConnectorType.Curve);

            Assert.False(((IConnectorFilter)new ConnectedEndConnectorFilter()).Matches(end));
            Assert.True(((IConnectorFilter)new EndOrCurveConnectorFilter()).Matches(curve));
            Assert.False(((IConnectorFilter)new ConnectedEndOrCurveConnectorFilter()).Matches(curve));
            end.ConnectTo(NewConnector(new Element { Id = new ElementId(2) }, ConnectorType.End));
            Assert.True(((IConnectorFilter)new ConnectedEndConnectorFilter()).Matches(end));

            IConnectorFilter pipeSystemEnd = new PipeSystemEndConnectorFilter();
            Assert.False(pipeSystemEnd.Matches(end));
            end.PipeSystemType = PipeSystemType.Sanitary;
            Assert.True(pipeSystemEnd.Matches(end));
            curve.PipeSystemType = PipeSystemType.Sanitary;
            Assert.False(pipeSystemEnd.Matches(curve));
        }

        [Fact]
        public void ConnectorUtils_FindsConnectedNeighboursOfOtherElementsAndNearestFreeConnector()
        {
            Document document = new Document();
            MEPCurve pipe = new MEPCurve(document);
            MEPCurve other = new MEPCurve(document);
            Connector pipeEnd = NewConnector(pipe, ConnectorType.End);
            Connector sibling = NewConnector(pipe, ConnectorType.Curve);
            Connector otherEnd = NewConnector(other, ConnectorType.End);
            pipe.ConnectorManager.Connectors.Insert(pipeEnd);
            pipeEnd.ConnectTo(sibling);
            pipeEnd.ConnectTo(otherEnd);

            Assert.Same(otherEnd, ConnectorUtils.FindConnectedConnector(pipeEnd, ConnectorType.End));
            Assert.Null(ConnectorUtils.FindConnectedConnectorOfOtherType(pipeEnd, ConnectorType.End));
            Assert.Equal(new[] { sibling, otherEnd }, ConnectorUtils.GetConnectedConnectors(pipe, null, null));
            Assert.Null(ConnectorUtils.GetConnectorManager(new FamilyInstance(document)));

            Connector near = new Connector { Origin = new XYZ(0.5, 0, 0) };
            Connector far = new Connector { Origin = new XYZ(0.8, 0, 0) };
            Connector tie = new Connector { Origin = new XYZ(0, 0.5, 0) };
            List<Connector> candidates = new List<Connector> { pipeEnd, far, near, tie };
            Assert.Same(tie, ConnectorUtils.FindNearestFreeConnector(candidates, XYZ.Zero, 1.0));
            Assert.Null(ConnectorUtils.FindNearestFreeConnector(candidates, XYZ.Zero, 0.4));
        }
    }
}
