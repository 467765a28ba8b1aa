// Plain stand-in for the Revit API (Revit can't be had here): parameters and their definitions.
// A parameter keeps the value last set on it; Set refuses read-only parameters and values of
// another storage type (returns false).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum StorageType
    {
        None = 0,
        Integer = 1,
        Double = 2,
        String = 3,
        ElementId = 4
    }

    public class Definition
    {
        public string Name { get; set; }
        public ParameterType ParameterType { get; set; } = ParameterType.Invalid;
        public BuiltInParameterGroup ParameterGroup { get; set; } = BuiltInParameterGroup.INVALID;
        public UnitType UnitType { get; set; } = UnitType.UT_Undefined;
    }

    public enum UnitType
    {
        UT_Undefined = -2,
        UT_Custom = -1,
        UT_Length = 0,
        UT_Area = 1,
        UT_Volume = 2,
        UT_Angle = 3,
        UT_Number = 4,
        UT_PipeSize = 5
    }

    public class InternalDefinition : Definition
    {
        public BuiltInParameter BuiltInParameter { get; set; } = BuiltInParameter.INVALID;

        /// <summary>Sets whether values may vary between groups; gives the elements that could not be changed (none here: the stand-in has no groups).</summary>
        public System.Collections.Generic.ICollection<ElementId> SetAllowVaryBetweenGroups(Document document, bool allowVaryBetweenGroups) => new System.Collections.Generic.List<ElementId>();
    }

    public class ExternalDefinition : Definition
    {
        public Guid GUID { get; set; }
    }

    /// <summary>A shared parameter known to the project, by its GUID.</summary>
    public class SharedParameterElement : Element
    {
        public SharedParameterElement(Document document) : base(document) { }

        public Guid GuidValue { get; set; }
    }

    public class Parameter
    {
        private object value;

        public Parameter(Definition definition, StorageType storageType)
        {
            Definition = definition;
            StorageType = storageType;
            InternalDefinition internalDefinition = definition as InternalDefinition;
            Id = new ElementId(internalDefinition != null ? (int)internalDefinition.BuiltInParameter : -1);
            ExternalDefinition externalDefinition = definition as ExternalDefinition;
            if (externalDefinition != null)
            {
                IsShared = true;
                GUID = externalDefinition.GUID;
            }
        }

        public ElementId Id { get; set; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public Element Element { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsShared { get; }
        public Guid GUID { get; }
        public bool HasValue => value != null;

        public double AsDouble() => value is double ? (double)value : 0.0;
        public int AsInteger() => value is int ? (int)value : 0;
        public string AsString() => value as string;
        public ElementId AsElementId() => value as ElementId ?? ElementId.InvalidElementId;
        public string AsValueString() => value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);

        public bool Set(double value) => Store(StorageType.Double, value);
        public bool Set(int value) => Store(StorageType.Integer, value);
        public bool Set(string value) => Store(StorageType.String, value);
        public bool Set(ElementId value) => Store(StorageType.ElementId, value);

        private bool Store(StorageType type, object newValue)
        {
            if (IsReadOnly || type != StorageType)
            {
                return false;
            }
            value = newValue;
            return true;
        }

        internal void SetValue(object newValue) => value = newValue;

        internal Parameter CopyFor(Element element)
        {
            Parameter copy = (Parameter)MemberwiseClone();
            copy.Element = element;
            return copy;
        }
    }

    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> items = new List<Parameter>();

        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;

        public bool Insert(Parameter item)
        {
            if (items.Contains(item))
            {
                return false;
            }
            items.Add(item);
            return true;
        }

        public bool Contains(Parameter item) => items.Contains(item);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ParameterMap : IEnumerable
    {
        private readonly Dictionary<string, Parameter> items = new Dictionary<string, Parameter>();

        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public Parameter this[string key] => items[key];

        public bool Contains(string key) => items.ContainsKey(key);

        public bool Insert(string key, Parameter item)
        {
            if (items.ContainsKey(key))
            {
                return false;
            }
            items.Add(key, item);
            return true;
        }

        public IEnumerator GetEnumerator() => items.Values.GetEnumerator();
    }
}
