// Plain stand-in for the Revit API (Revit can't be had here): ElementId, Element, ElementType,
// Category and element locations. Elements keep what is set on them; an element made with a
// document is held by that document (see Document.GetElement and FilteredElementCollector).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public ElementId(int id) { IntegerValue = id; }
        public ElementId(BuiltInParameter parameterId) { IntegerValue = (int)parameterId; }
        public ElementId(BuiltInCategory categoryId) { IntegerValue = (int)categoryId; }

        public int IntegerValue { get; }

        public static ElementId InvalidElementId => new ElementId(-1);

        public int Compare(ElementId id) => IntegerValue.CompareTo(id.IntegerValue);
        public int CompareTo(ElementId other) => Compare(other);
        public bool Equals(ElementId other) => !ReferenceEquals(other, null) && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public override string ToString() => IntegerValue.ToString();

        public static bool operator ==(ElementId left, ElementId right) =>
            ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        public static bool operator !=(ElementId left, ElementId right) => !(left == right);
    }

    public class Element
    {
        private ParameterSet parameters = new ParameterSet();
        private readonly Dictionary<Guid, Autodesk.Revit.DB.ExtensibleStorage.Entity> entities = new Dictionary<Guid, Autodesk.Revit.DB.ExtensibleStorage.Entity>();

        /// <summary>A copy of this element added to <paramref name="destination"/> under a fresh id (ElementTransformUtils.CopyElements).</summary>
        internal Element CopyTo(Document destination)
        {
            Element copy = (Element)MemberwiseClone();
            copy.Document = destination;
            copy.Id = destination.AddElement(copy);
            copy.CopyParametersFrom(this);
            return copy;
        }

        internal void CopyParametersFrom(Element source)
        {
            parameters = new ParameterSet();
            foreach (Parameter parameter in source.parameters)
            {
                parameters.Insert(parameter.CopyFor(this));
            }
        }

        public Element()
        {
            Id = ElementId.InvalidElementId;
        }

        /// <summary>Makes the element and adds it to <paramref name="document"/> under a fresh id.</summary>
        public Element(Document document)
        {
            Document = document;
            Id = document.AddElement(this);
        }

        public ElementId Id { get; set; }

        private string uniqueId;

        /// <summary>Stable text id of the element (as set; otherwise made once, like Revit's, from a GUID and the element id).</summary>
        public string UniqueId
        {
            get { return uniqueId ?? (uniqueId = Guid.NewGuid().ToString() + "-" + Id.IntegerValue.ToString("x8")); }
            set { uniqueId = value; }
        }

        public Document Document { get; set; }
        public virtual string Name { get; set; }
        public Category Category { get; set; }
        public Location Location { get; set; }
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
        public WorksetId WorksetId { get; set; } = WorksetId.InvalidWorksetId;
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        /// <summary>The phase the element was created in (as set).</summary>
        public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;
        public bool IsValidObject => true;

        /// <summary>The element's parameters; insert into this set to give the element a parameter.</summary>
        public ParameterSet Parameters => parameters;

        public ElementId GetTypeId() => TypeId;

        /// <summary>The entity of the schema set on the element, or an invalid entity.</summary>
        public Autodesk.Revit.DB.ExtensibleStorage.Entity GetEntity(Autodesk.Revit.DB.ExtensibleStorage.Schema schema)
        {
            Autodesk.Revit.DB.ExtensibleStorage.Entity entity;
            return entities.TryGetValue(schema.GUID, out entity) ? entity : new Autodesk.Revit.DB.ExtensibleStorage.Entity();
        }

        public void SetEntity(Autodesk.Revit.DB.ExtensibleStorage.Entity entity)
        {
            entities[entity.Schema.GUID] = entity;
        }

        internal bool HasEntity(Guid schemaGuid) => entities.ContainsKey(schemaGuid);

        /// <summary>The element's geometry as set; the options are not used by the stand-in.</summary>
        public GeometryElement Geometry { get; set; }

        public GeometryElement get_Geometry(Options options) => Geometry;

        /// <summary>The geometry the reference points to, when the reference is to this element.</summary>
        public GeometryObject GetGeometryObjectFromReference(Reference reference) =>
            reference != null && Id.Equals(reference.ElementId) ? reference.GeometryObject : null;

        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            parameters.Cast<Parameter>().FirstOrDefault(p => p.Id.IntegerValue == (int)parameterId);

        public Parameter get_Parameter(Guid guid) =>
            parameters.Cast<Parameter>().FirstOrDefault(p => p.IsShared && p.GUID == guid);

        public Parameter get_Parameter(Definition definition) =>
            parameters.Cast<Parameter>().FirstOrDefault(p => p.Definition == definition);

        /// <summary>The parameters by definition name (the first of a name wins).</summary>
        public ParameterMap ParametersMap
        {
            get
            {
                ParameterMap map = new ParameterMap();
                foreach (Parameter parameter in parameters)
                {
                    if (parameter.Definition != null && !map.Contains(parameter.Definition.Name))
                    {
                        map.Insert(parameter.Definition.Name, parameter);
                    }
                }
                return map;
            }
        }

        /// <summary>Whether the element is hidden in the view (View.HideElements).</summary>
        public bool IsHidden(View view) => view.IsElementHidden(Id);

        public Parameter LookupParameter(string name) =>
            parameters.Cast<Parameter>().FirstOrDefault(p => p.Definition != null && p.Definition.Name == name);

        public static ChangeType GetChangeTypeAny() => ChangeType.GetChangeTypeAny();
        public static ChangeType GetChangeTypeElementAddition() => ChangeType.GetChangeTypeElementAddition();
        public static ChangeType GetChangeTypeElementDeletion() => ChangeType.GetChangeTypeElementDeletion();
        public static ChangeType GetChangeTypeGeometry() => ChangeType.GetChangeTypeGeometry();
    }

    /// <summary>A group of elements.</summary>
    public class Group : Element
    {
        public Group() { }
        public Group(Document document) : base(document) { }
    }

    /// <summary>A project phase.</summary>
    public class Phase : Element
    {
        public Phase() { }
        public Phase(Document document) : base(document) { }
    }

    public class ElementType : Element
    {
        public ElementType() { }
        public ElementType(Document document) : base(document) { }

        /// <summary>The name of the family the type belongs to (as set).</summary>
        public string FamilyName { get; set; }

        /// <summary>Copies this type under a new name into the same document.</summary>
        public virtual ElementType Duplicate(string name)
        {
            ElementType copy = (ElementType)MemberwiseClone();
            copy.Name = name;
            copy.CopyParametersFrom(this);
            copy.Id = Document != null ? Document.AddElement(copy) : ElementId.InvalidElementId;
            return copy;
        }
    }

    public class Category
    {
        public ElementId Id { get; set; }
        public string Name { get; set; }
        public Category Parent { get; set; }
        public Color LineColor { get; set; } = new Color(0, 0, 0);

        /// <summary>Whether the category's visibility can be switched in views (as set; true by default).</summary>
        public bool AllowsVisibilityControl { get; set; } = true;

        public bool get_AllowsVisibilityControl(View view) => AllowsVisibilityControl;

        /// <summary>Visible in the view unless the view hides it (View.SetCategoryHidden).</summary>
        public bool get_Visible(View view) => !view.GetCategoryHidden(Id);

        public void set_Visible(View view, bool visible) => view.SetCategoryHidden(Id, !visible);
    }

    public class Location
    {
        /// <summary>Moves the element by <paramref name="translation"/>; false when it has no point or curve.</summary>
        public virtual bool Move(XYZ translation) => false;

        /// <summary>Rotates the element about <paramref name="axis"/>; false when it has no point or curve.</summary>
        public virtual bool Rotate(Line axis, double angle) => false;
    }

    public class LocationPoint : Location
    {
        public XYZ Point { get; set; }

        public override bool Move(XYZ translation)
        {
            Point = Point + translation;
            return true;
        }

        public override bool Rotate(Line axis, double angle)
        {
            Point = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin).OfPoint(Point);
            return true;
        }
    }

    public class LocationCurve : Location
    {
        public Curve Curve { get; set; }

        public override bool Move(XYZ translation)
        {
            Curve = Curve.CreateTransformed(Transform.CreateTranslation(translation));
            return true;
        }

        public override bool Rotate(Line axis, double angle)
        {
            Curve = Curve.CreateTransformed(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));
            return true;
        }
    }
}
