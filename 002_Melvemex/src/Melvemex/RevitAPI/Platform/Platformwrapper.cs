/*
 * Declares interfaces for Revit operations that create electrical systems, ellipse curves and
 * tags, or read and change filled region and material settings; each method receives the objects
 * it works on as arguments.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using System.Collections.Generic;

namespace Melvemex.RevitAPI.Platform
{
    public interface IElectricalSystem
    {
        /// <summary>
        /// The two Create overloads build an electrical system either from a list of element ids or
        /// from a single connector.
        /// </summary>
        ElectricalSystem Create(Document p0, IList<ElementId> p1, ElectricalSystemType p2);

        ElectricalSystem Create(Document p0, Connector p1, ElectricalSystemType p2);
    }

    public interface IEllipse
    {
        Curve CreateCurve(XYZ p0, double p1, double p2, XYZ p3, XYZ p4, double p5, double p6);
    }

    public interface IFilledRegionType
    {
        ElementId ForegroundPatternId(FilledRegionType p0);

        void SetForegroundPatternId(FilledRegionType p0, ElementId p1);

        bool IsMasking(FilledRegionType p0);

        Autodesk.Revit.DB.Color ForegroundPatternColor(FilledRegionType p0);

        void SetForegroundPatternColor(FilledRegionType p0, Autodesk.Revit.DB.Color p1);
    }

    public interface IIndependentTag
    {
        IndependentTag Create(Document p0, ElementId p1, Reference p2, bool p3, TagMode p4, TagOrientation p5, XYZ p6);
    }

    public interface IMaterial
    {
        double GetTransparency(Document p0, Material p1, KOKLFCFPAFECNAPKADPOMKFCDOLJDDJBDEEA.KLLALFBEGBFEMKIPMPHNICEMKOPLKPJIKLIM p2);

        void SetColor(Material p0, Autodesk.Revit.DB.Color p1);
    }
}
