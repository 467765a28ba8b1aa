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
        public string Formula { get; set; }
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

        internal bool Remove(FamilyParameter item) => items.Remove(item);
    }

    public class FamilyManager
    {
        public FamilyParameterSet Parameters { get; } = new FamilyParameterSet();

        /// <summary>The family parameter an element parameter is tied to: none, as nothing here ties one.</summary>
        public FamilyParameter GetAssociatedFamilyParameter(Parameter elementParameter) => null;

        private readonly List<FamilyType> types = new List<FamilyType>();

        /// <summary>The family's types; a type added to it becomes current when none is.</summary>
        public IEnumerable<FamilyType> Types => types;

        /// <summary>The type the values are read from and written to.</summary>
        public FamilyType CurrentType { get; set; }

        public FamilyType NewType(string typeName)
        {
            var type = new FamilyType { Name = typeName };
            types.Add(type);
            CurrentType = CurrentType ?? type;
            return type;
        }

        public void RenameCurrentType(string typeName)
        {
            if (CurrentType == null)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The family has no current type.");
            }
            CurrentType.Name = typeName;
        }

        /// <summary>Deletes the current type; the first type left becomes current.</summary>
        public void DeleteCurrentType()
        {
            types.Remove(CurrentType);
            CurrentType = types.FirstOrDefault();
        }

        public void Set(FamilyParameter familyParameter, string value) => SetCurrent(familyParameter, value);

        public void Set(FamilyParameter familyParameter, double value) => SetCurrent(familyParameter, value);

        public void Set(FamilyParameter familyParameter, int value) => SetCurrent(familyParameter, value);

        public void Set(FamilyParameter familyParameter, ElementId value) => SetCurrent(familyParameter, value);

        /// <summary>Gives the parameter a formula (null or empty removes it).</summary>
        public void SetFormula(FamilyParameter familyParameter, string formula)
        {
            familyParameter.Formula = string.IsNullOrEmpty(formula) ? null : formula;
            familyParameter.IsDeterminedByFormula = familyParameter.Formula != null;
        }

        /// <summary>Adds a shared parameter; text is stored as a string, yes/no and integers as an int, anything else as a double.</summary>
        public FamilyParameter AddParameter(ExternalDefinition familyDefinition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            ParameterType type = familyDefinition.ParameterType;
            var parameter = new FamilyParameter(familyDefinition,
                type == ParameterType.Text ? StorageType.String : type == ParameterType.Integer || type == ParameterType.YesNo ? StorageType.Integer : StorageType.Double, isInstance);
            Parameters.Insert(parameter);
            return parameter;
        }

        /// <summary>Puts a shared parameter in place of the family parameter (with its storage type); the old one is removed.</summary>
        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, ExternalDefinition familyDefinition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            RemoveParameter(currentParameter);
            var parameter = new FamilyParameter(familyDefinition, currentParameter.StorageType, isInstance);
            Parameters.Insert(parameter);
            return parameter;
        }

        public void RemoveParameter(FamilyParameter familyParameter)
        {
            if (!Parameters.Remove(familyParameter))
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The parameter is not a parameter of this family.");
            }
        }

        /// <summary>A value is set on the current type; there must be one, as in Revit.</summary>
        private void SetCurrent(FamilyParameter familyParameter, object value)
        {
            if (CurrentType == null)
            {
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The family has no current type.");
            }
            CurrentType.SetValue(familyParameter, value);
        }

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
