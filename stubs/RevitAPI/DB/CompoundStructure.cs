// Plain stand-in for the Revit API (Revit can't be had here): host object types (HostObjAttributes) and their
// compound structure of layers. Values are kept as set.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum MaterialFunctionAssignment
    {
        None = 0,
        Structure = 1,
        Substrate = 2,
        Insulation = 3,
        Finish1 = 4,
        Finish2 = 5,
        Membrane = 100,
        StructuralDeck = 200
    }

    public class CompoundStructureLayer
    {
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
    }

    public class CompoundStructure
    {
        private List<CompoundStructureLayer> layers = new List<CompoundStructureLayer>();

        /// <summary>The layers in order, exterior first (a copy).</summary>
        public IList<CompoundStructureLayer> GetLayers() => layers.ToList();
    }

    /// <summary>Type of a host object (wall, floor, ceiling, roof type).</summary>
    public class HostObjAttributes : ElementType
    {
        private CompoundStructure compoundStructure;

        public HostObjAttributes() { }
        public HostObjAttributes(Document document) : base(document) { }

        public CompoundStructure GetCompoundStructure() => compoundStructure;
    }
}
