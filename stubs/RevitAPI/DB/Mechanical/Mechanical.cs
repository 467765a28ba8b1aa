// Plain stand-in for the Revit API (Revit can't be had here): Autodesk.Revit.DB.Mechanical
// (spaces, fittings and duct types the add-in tests for).
namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : Element
    {
        public Space() { }
        public Space(Document document) : base(document) { }

        public double BaseOffset { get; set; }
    }

    public class MechanicalFitting : MEPModel
    {
        public PartType PartType { get; set; } = PartType.Undefined;
    }

    public class DuctType : MEPCurveType
    {
    }

    public class FlexDuctType : MEPCurveType
    {
    }

    public class FlexDuct : MEPCurve
    {
    }

    public class MechanicalSystemType : MEPSystemType
    {
    }
}
