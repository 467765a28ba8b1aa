// Plain stand-in for the Revit API (Revit can't be had here): host objects (walls, floors),
// levels, materials, bounding boxes and outlines, edges, shared-parameter files, family types,
// failure messages and a few small value types. Values are kept as set.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class HostObject : Element
    {
        public HostObject() { }
        public HostObject(Document document) : base(document) { }
    }

    public class Wall : HostObject
    {
        public Wall() { }
        public Wall(Document document) : base(document) { }
    }

    public class CeilingAndFloor : HostObject
    {
        public CeilingAndFloor() { }
        public CeilingAndFloor(Document document) : base(document) { }
    }

    public class Floor : CeilingAndFloor
    {
        public Floor() { }
        public Floor(Document document) : base(document) { }
    }

    public class Level : Element
    {
        public Level() { }
        public Level(Document document) : base(document) { }

        public double Elevation { get; set; }
        public double ProjectElevation { get; set; }
    }

    public class Material : Element
    {
        public Material() { }
        public Material(Document document) : base(document) { }

        public static ElementId Create(Document document, string name) => new Material(document) { Name = name }.Id;

        public Material Duplicate(string name) => new Material(Document) { Name = name };
    }

    public class BoundingBoxXYZ
    {
        private readonly bool[,] boundEnabled = { { true, true, true }, { true, true, true } };

        public XYZ Min { get; set; } = XYZ.Zero;
        public XYZ Max { get; set; } = XYZ.Zero;
        public Transform Transform { get; set; } = Transform.Identity;
        public bool Enabled { get; set; } = true;

        public XYZ get_Bounds(int bound) => bound == 0 ? Min : Max;

        public void set_Bounds(int bound, XYZ value)
        {
            if (bound == 0) Min = value; else Max = value;
        }

        public bool get_BoundEnabled(int bound, int dim) => boundEnabled[bound, dim];

        public void set_BoundEnabled(int bound, int dim, bool enabled) => boundEnabled[bound, dim] = enabled;
    }

    public class BoundingBoxUV
    {
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV)
        {
            Min = new UV(minU, minV);
            Max = new UV(maxU, maxV);
        }

        public UV Min { get; }
        public UV Max { get; }
    }

    public class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint)
        {
            MinimumPoint = minimumPoint;
            MaximumPoint = maximumPoint;
        }

        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }
    }

    public class BoundingBoxIntersectsFilter : ElementFilter
    {
        public BoundingBoxIntersectsFilter(Outline outline) : base(false) { Outline = outline; }

        public Outline Outline { get; }

        /// <summary>The stand-in's elements have no geometry: an element passes when its location lies in the outline.</summary>
        protected override bool Matches(Element element)
        {
            if (element.Location is LocationPoint point)
            {
                return Contains(point.Point);
            }

            return element.Location is LocationCurve curve && (Contains(curve.Curve.GetEndPoint(0)) || Contains(curve.Curve.GetEndPoint(1)));
        }

        private bool Contains(XYZ p) =>
            p.X >= Outline.MinimumPoint.X && p.Y >= Outline.MinimumPoint.Y && p.Z >= Outline.MinimumPoint.Z &&
            p.X <= Outline.MaximumPoint.X && p.Y <= Outline.MaximumPoint.Y && p.Z <= Outline.MaximumPoint.Z;
    }

    public class Edge : GeometryObject
    {
        public Reference Reference { get; set; }

        public Reference GetEndPointReference(int index) => Reference;
    }

    public class Definitions : List<Definition>
    {
    }

    public class DefinitionGroup
    {
        public string Name { get; set; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public class DefinitionGroups : List<DefinitionGroup>
    {
    }

    public class DefinitionFile
    {
        public string Filename { get; set; }
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    public class FamilyType
    {
        private readonly Dictionary<FamilyParameter, object> values = new Dictionary<FamilyParameter, object>();

        public string Name { get; set; }

        /// <summary>Whether the type has a value for the parameter.</summary>
        public bool HasValue(FamilyParameter familyParameter) => values.ContainsKey(familyParameter);

        public string AsString(FamilyParameter familyParameter) => Value(familyParameter) as string;

        public double? AsDouble(FamilyParameter familyParameter) => Value(familyParameter) as double?;

        public int? AsInteger(FamilyParameter familyParameter) => Value(familyParameter) as int?;

        public ElementId AsElementId(FamilyParameter familyParameter) => Value(familyParameter) as ElementId;

        internal void SetValue(FamilyParameter familyParameter, object value) => values[familyParameter] = value;

        internal object GetValue(FamilyParameter familyParameter) => Value(familyParameter);

        private object Value(FamilyParameter familyParameter) => values.TryGetValue(familyParameter, out object value) ? value : null;
    }

    public enum FailureSeverity
    {
        None = 0,
        Warning = 1,
        Error = 2,
        DocumentCorruption = 3
    }

    public enum FailureResolutionType
    {
        Default = 0,
        DeleteElements = 1
    }

    public class FailureDefinitionId
    {
        public FailureDefinitionId(Guid guid) { Guid = guid; }

        public Guid Guid { get; }

        public override bool Equals(object obj) => obj is FailureDefinitionId other && other.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
        public static bool operator ==(FailureDefinitionId left, FailureDefinitionId right) => Equals(left, right);
        public static bool operator !=(FailureDefinitionId left, FailureDefinitionId right) => !Equals(left, right);
    }

    public class FailureMessageAccessor
    {
        public FailureDefinitionId FailureDefinitionId { get; set; }
        public FailureSeverity Severity { get; set; }
        public string DescriptionText { get; set; }
        public ICollection<ElementId> FailingElementIds { get; set; } = new List<ElementId>();
        public ICollection<FailureResolutionType> ResolutionTypes { get; set; } = new List<FailureResolutionType>();
        public FailureResolutionType CurrentResolutionType { get; private set; }

        public FailureDefinitionId GetFailureDefinitionId() => FailureDefinitionId;
        public FailureSeverity GetSeverity() => Severity;
        public string GetDescriptionText() => DescriptionText;
        public ICollection<ElementId> GetFailingElementIds() => FailingElementIds;
        public bool HasResolutionOfType(FailureResolutionType type) => ResolutionTypes.Contains(type);
        public void SetCurrentResolutionType(FailureResolutionType type) => CurrentResolutionType = type;
    }

    public class ChangeType
    {
        private readonly HashSet<string> kinds;

        private ChangeType(IEnumerable<string> kinds) { this.kinds = new HashSet<string>(kinds); }

        public static ChangeType ConcatenateChangeTypes(ChangeType first, ChangeType second)
        {
            var all = new HashSet<string>(first.kinds);
            all.UnionWith(second.kinds);
            return new ChangeType(all);
        }

        public static ChangeType GetChangeTypeAny() => new ChangeType(new[] { "Any" });
        public static ChangeType GetChangeTypeElementAddition() => new ChangeType(new[] { "Addition" });
        public static ChangeType GetChangeTypeElementDeletion() => new ChangeType(new[] { "Deletion" });
        public static ChangeType GetChangeTypeGeometry() => new ChangeType(new[] { "Geometry" });
    }

    public class MEPSize
    {
        public MEPSize(double nominalDiameter, double innerDiameter, double outerDiameter, bool usedInSizeLists, bool usedInSizing)
        {
            NominalDiameter = nominalDiameter;
            InnerDiameter = innerDiameter;
            OuterDiameter = outerDiameter;
            UsedInSizeLists = usedInSizeLists;
            UsedInSizing = usedInSizing;
        }

        public double NominalDiameter { get; }
        public double InnerDiameter { get; }
        public double OuterDiameter { get; }
        public bool UsedInSizeLists { get; }
        public bool UsedInSizing { get; }
    }

    public enum PartType
    {
        Undefined = 0,
        Transition = 5
    }

    public class FamilySizeTableManager
    {
        private readonly Dictionary<string, string> tables = new Dictionary<string, string>();

        public static bool CreateFamilySizeTableManager(Document document, ElementId familyId) => true;

        public static FamilySizeTableManager GetFamilySizeTableManager(Document document, ElementId familyId) => new FamilySizeTableManager();

        public bool ImportSizeTable(Document document, string filePath, FamilySizeTableErrorInfo errorInfo)
        {
            tables[System.IO.Path.GetFileNameWithoutExtension(filePath)] = filePath;
            return true;
        }

        public string GetSizeTable(string tableName) => tables.TryGetValue(tableName, out var path) ? path : null;
    }

    public class FamilySizeTableErrorInfo
    {
        public FamilySizeTableErrorType FamilySizeTableErrorType { get; set; }
    }

    public enum FamilySizeTableErrorType
    {
        Undefined = 0
    }
}
