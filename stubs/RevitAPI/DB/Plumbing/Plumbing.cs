// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.DB.Plumbing.
namespace Autodesk.Revit.DB.Plumbing
{
    public class FlexPipe : MEPCurve
    {
        public FlexPipe() { }
        public FlexPipe(Document document) : base(document) { }
    }

    public class Pipe : MEPCurve
    {
        public Pipe() { }
        public Pipe(Document document) : base(document) { }

        public PipeType PipeType { get; set; }

        /// <summary>
        /// A pipe of the system type and pipe type on the level, from start to end: a location line, a diameter
        /// and system type parameter, and an end connector at each end.
        /// </summary>
        public static Pipe Create(Document document, ElementId systemTypeId, ElementId pipeTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint)
        {
            if (!document.IsModifiable)
            {
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("The document is not modifiable.");
            }
            if (!IsPipeTypeId(document, pipeTypeId) || !(document.GetElement(systemTypeId) is PipingSystemType))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The pipe type or the system type is not valid.");
            }
            Pipe pipe = new Pipe(document) { TypeId = pipeTypeId, PipeType = document.GetElement(pipeTypeId) as PipeType, LevelId = levelId, ReferenceLevel = document.GetElement(levelId) as Level };
            pipe.Location = new LocationCurve { Curve = Line.CreateBound(startPoint, endPoint) };
            pipe.Parameters.Insert(new Parameter(new InternalDefinition { Name = "Diameter", BuiltInParameter = BuiltInParameter.RBS_PIPE_DIAMETER_PARAM }, StorageType.Double) { Element = pipe });
            pipe.Parameters.Insert(new Parameter(new InternalDefinition { Name = "System Type", BuiltInParameter = BuiltInParameter.RBS_PIPING_SYSTEM_TYPE_PARAM }, StorageType.ElementId) { Element = pipe });
            pipe.get_Parameter(BuiltInParameter.RBS_PIPING_SYSTEM_TYPE_PARAM).Set(systemTypeId);
            int id = 0;
            foreach (XYZ end in new[] { startPoint, endPoint })
            {
                pipe.ConnectorManager.Connectors.Insert(new Connector { Id = id++, Owner = pipe, ConnectorManager = pipe.ConnectorManager, Origin = end });
            }
            return pipe;
        }

        /// <summary>A pipe of the pipe type from the connector to the end point, connected to the connector.</summary>
        public static Pipe Create(Document document, ElementId pipeTypeId, ElementId levelId, Connector startConnector, XYZ endPoint)
        {
            if (!document.IsModifiable || !IsPipeTypeId(document, pipeTypeId))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The document is not modifiable or the pipe type is not valid.");
            }
            Pipe pipe = new Pipe(document) { TypeId = pipeTypeId, PipeType = document.GetElement(pipeTypeId) as PipeType, LevelId = levelId, ReferenceLevel = document.GetElement(levelId) as Level };
            pipe.Location = new LocationCurve { Curve = Line.CreateBound(startConnector.Origin, endPoint) };
            pipe.Parameters.Insert(new Parameter(new InternalDefinition { Name = "Diameter", BuiltInParameter = BuiltInParameter.RBS_PIPE_DIAMETER_PARAM }, StorageType.Double) { Element = pipe });
            Connector start = new Connector { Id = 0, Owner = pipe, ConnectorManager = pipe.ConnectorManager, Origin = startConnector.Origin };
            pipe.ConnectorManager.Connectors.Insert(start);
            pipe.ConnectorManager.Connectors.Insert(new Connector { Id = 1, Owner = pipe, ConnectorManager = pipe.ConnectorManager, Origin = endPoint });
            start.ConnectTo(startConnector);
            return pipe;
        }

        /// <summary>Whether the id is that of a pipe type of the document.</summary>
        public static bool IsPipeTypeId(Document document, ElementId pipeTypeId) => document.GetElement(pipeTypeId) is PipeType;
    }

    public enum PipeSystemType
    {
        UndefinedSystemType = 0,
        SupplyHydronic,
        ReturnHydronic,
        DomesticHotWater,
        DomesticColdWater,
        Sanitary,
        Vent,
        OtherPipe
    }
}
