// Plain stand-in for the Revit API (Revit can't be had here): MEP curves (pipes, ducts).
namespace Autodesk.Revit.DB
{
    public class MEPCurve : Element
    {
        public MEPCurve()
        {
            ConnectorManager = new ConnectorManager(this);
        }

        public MEPCurve(Document document) : base(document)
        {
            ConnectorManager = new ConnectorManager(this);
        }

        public ConnectorManager ConnectorManager { get; }
        public double Diameter { get; set; }
        public Level ReferenceLevel { get; set; }
    }
}
