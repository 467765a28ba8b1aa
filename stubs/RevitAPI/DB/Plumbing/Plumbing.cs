// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.DB.Plumbing.
namespace Autodesk.Revit.DB.Plumbing
{
    public class FlexPipe : MEPCurve
    {
    }

    public class Pipe : MEPCurve
    {
        public Pipe() { }
        public Pipe(Document document) : base(document) { }

        public PipeType PipeType { get; set; }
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
