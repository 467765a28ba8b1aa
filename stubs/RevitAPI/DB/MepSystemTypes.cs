// Plain stand-in for the Revit API (Revit can't be had here): MEP system types and their
// classification. A system type keeps the classification set on it.
namespace Autodesk.Revit.DB
{
    public enum MEPSystemClassification
    {
        UndefinedSystemClassification = 0,
        Sanitary,
        Vent
    }

    public class MEPSystemType : ElementType
    {
        public MEPSystemType() { }
        public MEPSystemType(Document document) : base(document) { }

        public MEPSystemClassification SystemClassification { get; set; }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public class PipingSystemType : MEPSystemType
    {
        public PipingSystemType() { }
        public PipingSystemType(Document document) : base(document) { }
    }
}
