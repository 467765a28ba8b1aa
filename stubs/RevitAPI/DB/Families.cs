// Plain stand-in for the Revit API (Revit can't be had here): families, family types (symbols)
// and family instances.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Family : Element
    {
        public Family() { }
        public Family(Document document) : base(document) { }

        public Category FamilyCategory { get; set; }

        /// <summary>Ids of the family's types in its document.</summary>
        public ISet<ElementId> GetFamilySymbolIds() =>
            new HashSet<ElementId>(new FilteredElementCollector(Document).OfClass(typeof(FamilySymbol))
                .Cast<FamilySymbol>().Where(s => s.Family == this).Select(s => s.Id));
    }

    public class FamilySymbol : ElementType
    {
        public FamilySymbol() { }
        public FamilySymbol(Document document) : base(document) { }

        public Family Family { get; set; }
        public bool IsActive { get; private set; }

        public void Activate()
        {
            IsActive = true;
        }
    }

    public enum FamilyElementVisibilityType
    {
        Model = 0,
        ViewSpecific = 1
    }

    /// <summary>In which views and detail levels a family element shows (as set; shown everywhere by default).</summary>
    public class FamilyElementVisibility
    {
        public FamilyElementVisibility(FamilyElementVisibilityType type)
        {
            VisibilityType = type;
        }

        public FamilyElementVisibilityType VisibilityType { get; }
        public bool IsShownInCoarse { get; set; } = true;
        public bool IsShownInMedium { get; set; } = true;
        public bool IsShownInFine { get; set; } = true;
        public bool IsShownInFrontBack { get; set; } = true;
        public bool IsShownInLeftRight { get; set; } = true;
        public bool IsShownInPlanRCPCut { get; set; } = true;
        public bool IsShownInTopBottom { get; set; } = true;
        public bool IsShownOnlyWhenCut { get; set; }
    }

    public class FamilyInstance : Instance
    {
        public FamilyInstance() { }
        public FamilyInstance(Document document) : base(document) { }

        public FamilySymbol Symbol { get; set; }
        public MEPModel MEPModel { get; set; }
    }
}
