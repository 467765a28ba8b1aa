// Plain stand-in for the Revit API (Revit can't be had here): extensible storage. Finished schemas
// are registered for Schema.Lookup; an entity keeps the field values set on it, and an element
// keeps the entity set on it per schema.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel
    {
        Public = 1,
        Vendor = 2,
        Application = 3
    }

    public class Field
    {
        internal Field(string name, Type valueType)
        {
            FieldName = name;
            ValueType = valueType;
        }

        public string FieldName { get; }
        public Type ValueType { get; }
    }

    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> Registered = new Dictionary<Guid, Schema>();
        private readonly Dictionary<string, Field> fields;

        internal Schema(Guid guid, string name, string vendorId, Dictionary<string, Field> fields)
        {
            GUID = guid;
            SchemaName = name;
            VendorId = vendorId;
            this.fields = fields;
            Registered[guid] = this;
        }

        public Guid GUID { get; }
        public string SchemaName { get; }
        public string VendorId { get; }

        public static Schema Lookup(Guid guid)
        {
            Schema schema;
            return Registered.TryGetValue(guid, out schema) ? schema : null;
        }

        public Field GetField(string name)
        {
            Field field;
            return fields.TryGetValue(name, out field) ? field : null;
        }
    }

    public class SchemaBuilder
    {
        private readonly Guid guid;
        private readonly Dictionary<string, Field> fields = new Dictionary<string, Field>();
        private string name;
        private string vendorId;

        public SchemaBuilder(Guid guid)
        {
            this.guid = guid;
        }

        public SchemaBuilder SetSchemaName(string schemaName) { name = schemaName; return this; }
        public SchemaBuilder SetVendorId(string vendorId) { this.vendorId = vendorId; return this; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel readAccessLevel) => this;
        public SchemaBuilder SetWriteAccessLevel(AccessLevel writeAccessLevel) => this;

        public Field AddSimpleField(string fieldName, Type fieldType)
        {
            Field field = new Field(fieldName, fieldType);
            fields[fieldName] = field;
            return field;
        }

        public Schema Finish() => new Schema(guid, name, vendorId, new Dictionary<string, Field>(fields));
    }

    public class Entity
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>An invalid entity, as returned for an element with no entity of the schema.</summary>
        public Entity() { }

        public Entity(Schema schema)
        {
            Schema = schema;
        }

        public Schema Schema { get; }

        public bool IsValid() => Schema != null;

        public void Set<FieldType>(string fieldName, FieldType value)
        {
            values[fieldName] = value;
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            object value;
            return values.TryGetValue(fieldName, out value) ? (FieldType)value : default(FieldType);
        }
    }

    /// <summary>Passes elements that carry an entity of the schema with the given GUID.</summary>
    public class ExtensibleStorageFilter : ElementQuickFilter
    {
        private readonly Guid schemaGuid;

        public ExtensibleStorageFilter(Guid schemaGuid) : this(schemaGuid, false) { }

        public ExtensibleStorageFilter(Guid schemaGuid, bool inverted) : base(inverted)
        {
            this.schemaGuid = schemaGuid;
        }

        protected override bool Matches(Element element) => element.HasEntity(schemaGuid);
    }
}
