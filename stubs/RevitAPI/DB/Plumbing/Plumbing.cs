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
