// Plain stand-in for the Revit API (Revit can't be had here): FamilyManager and FamilyParameter of
// a family document. The manager holds the parameters put into its Parameters set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilyParameter
    {
        public FamilyParameter(Definition definition, StorageType storageType, bool isInstance)
        {
            Definition = definition;
            StorageType = storageType;
            IsInstance = isInstance;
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
        public bool IsInstance { get; }
        public bool IsShared { get; }
        public Guid GUID { get; }
        public bool IsDeterminedByFormula { get; set; }
    }

    public class FamilyParameterSet : IEnumerable
    {
        private readonly List<FamilyParameter> items = new List<FamilyParameter>();

        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;

        public bool Insert(FamilyParameter item)
        {
            if (items.Contains(item))
            {
                return false;
            }
            items.Add(item);
            return true;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class FamilyManager
    {
        public FamilyParameterSet Parameters { get; } = new FamilyParameterSet();

        private IEnumerable<FamilyParameter> All => Parameters.Cast<FamilyParameter>();

        public FamilyParameter get_Parameter(BuiltInParameter parameterId) =>
            All.FirstOrDefault(p => p.Id.IntegerValue == (int)parameterId);

        public FamilyParameter get_Parameter(string name) =>
            All.FirstOrDefault(p => p.Definition != null && p.Definition.Name == name);

        public FamilyParameter get_Parameter(Guid guid) =>
            All.FirstOrDefault(p => p.IsShared && p.GUID == guid);

        public FamilyParameter get_Parameter(Definition definition) =>
            All.FirstOrDefault(p => p.Definition == definition);

        /// <summary>Adds a family (non-shared) parameter; its storage follows the parameter type.</summary>
        public FamilyParameter AddParameter(string parameterName, BuiltInParameterGroup parameterGroup, ParameterType parameterType, bool isInstance)
        {
            var definition = new InternalDefinition { Name = parameterName, ParameterGroup = parameterGroup, ParameterType = parameterType };
            StorageType storageType =
                parameterType == ParameterType.Text ? StorageType.String :
                parameterType == ParameterType.Integer || parameterType == ParameterType.YesNo ? StorageType.Integer :
                parameterType == ParameterType.Material ? StorageType.ElementId :
                StorageType.Double;
            var parameter = new FamilyParameter(definition, storageType, isInstance);
            Parameters.Insert(parameter);
            return parameter;
        }
    }
}
