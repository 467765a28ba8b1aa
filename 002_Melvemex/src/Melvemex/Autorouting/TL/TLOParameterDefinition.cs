/*
 * Describes one family parameter as a serializable record: two GUIDs, a name, a built-in parameter
 * name, the group, data type, unit type, scope and value column settings, and an optional default
 * value. Values come in only through the constructor or through Json.NET, which can reach the
 * private setters because each property carries JsonProperty, and no code in this class changes
 * them afterwards.
 */
namespace Melvemex.Autorouting.TL
{
    using System;
    using System.Diagnostics;
    using MepSchema.Enums;
    using Newtonsoft.Json;
    using Melvemex.Revit.Utils.RevitDefinitions;

    [Serializable]
    [DebuggerDisplay("{" + nameof(Name) + ",nq}")]
    public class TLOParameterDefinition
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid mepSchemaPropertyDefinitionGuid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid sharedParameterGuid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string builtInParameterName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterGroup group;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterType parameterType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UnitType unitType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterScope scope;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterValueColumnPlacement revitColumn;

        /// <summary>
        /// Typed as object, so after JSON deserialization it holds whatever Json.NET builds for the
        /// token, for example a long for 5 or a JObject for a nested object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object defaultValue;

        /// <summary>
        /// Include writes every property even when it holds its default, so Guid.Empty or a null
        /// string still appears in the JSON.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public Guid MepSchemaPropertyDefinitionGuid
        {
            get => this.mepSchemaPropertyDefinitionGuid;
            private set => this.mepSchemaPropertyDefinitionGuid = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string Name
        {
            get => this.name;
            private set => this.name = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public Guid SharedParameterGuid
        {
            get => this.sharedParameterGuid;
            private set => this.sharedParameterGuid = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public string BuiltInParameterName
        {
            get => this.builtInParameterName;
            private set => this.builtInParameterName = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public ParameterGroup Group
        {
            get => this.group;
            private set => this.group = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public ParameterType ParameterType
        {
            get => this.parameterType;
            private set => this.parameterType = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public UnitType UnitType
        {
            get => this.unitType;
            private set => this.unitType = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public ParameterScope Scope
        {
            get => this.scope;
            private set => this.scope = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public ParameterValueColumnPlacement RevitColumn
        {
            get => this.revitColumn;
            private set => this.revitColumn = value;
        }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public object DefaultValue
        {
            get => this.defaultValue;
            private set => this.defaultValue = value;
        }

        /// <summary>
        /// With no parameterless constructor, Json.NET builds the object through this one, matching
        /// arguments to JSON properties by name, and then sets DefaultValue, which this constructor
        /// does not take and so leaves null. Arguments are stored without checks, so a null name or
        /// an empty GUID is kept as given.
        /// </summary>
        public TLOParameterDefinition(Guid mepSchemaPropertyDefinitionGuid, string name, Guid sharedParameterGuid,
        string builtInParameterName, ParameterGroup group, ParameterType parameterType, UnitType unitType, ParameterScope scope, ParameterValueColumnPlacement revitColumn)
        {
            this.MepSchemaPropertyDefinitionGuid = mepSchemaPropertyDefinitionGuid;
            this.Name = name;
            this.SharedParameterGuid = sharedParameterGuid;
            this.BuiltInParameterName = builtInParameterName;
            this.Group = group;
            this.ParameterType = parameterType;
            this.UnitType = unitType;
            this.Scope = scope;
            this.RevitColumn = revitColumn;
        }
    }
}
