/*
 * Writes and reads Revit family parameter values for either a family Document or a FamilySymbol.
 * Each write wraps the target and a TLOParameterDefinition in a parameter accessor, then hands it
 * to one ParameterValueSetter. That setter is built once in the constructor from the supplied
 * IUnitConverter and shared by every write. Batch writes build one accessor per value key before
 * applying the whole TLOParametersContent in a single call. Reads skip the setter and go through
 * ParameterDefinitionExtensions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using ParameterDefinitionExtensions = ParameterMapping.ParameterDefinitionExtensions;
using ParameterValueSetter = Melvemex.Placer.Revit.Business.FamilyParametersWriter;
using IUnitConverter = FamilyLoadingServices.IFamilyFileProvider;
using Melvemex.Autorouting.TL;
using Melvemex.General;
using PlPlacer.Infrastructure;
using PlPlacer.Parameters;
using PlPlacer.Services;

namespace PlPlacer.FamilyLoading
{
    public class FamilyParameterWriter
    {
        /// <summary>
        /// Built once in the constructor and reused by all four write overloads, so each write goes
        /// through the same unitConverter.
        /// </summary>
        private readonly ParameterValueSetter parameterValueSetter;

        [MethodImpl(MethodImplOptions.NoInlining)]public FamilyParameterWriter(IUnitConverter unitConverter)
        {
            // Runs before the null check, so registration still happens when the argument is then
            // rejected.
            AssemblyResolver.EnsureRegistered(); 
            // A null unitConverter stops construction here, before the setter that depends on it
            // is created.
            Guard.ArgumentNotNull(unitConverter, ResourceStrings.Get(223830));     
            parameterValueSetter = new ParameterValueSetter(unitConverter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]public void SetParameterValue(Document document, TLOParameterDefinition parameterDefinition, object value)
        {
            // Targets the parameter on the family document itself rather than on one of its types.
            ParameterAccessors.IParameterAccessor accessor = new ParameterAccessors.FamilyDocumentParameter(document, parameterDefinition);
            parameterValueSetter.SetParameterValue(accessor, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]public void SetParameterValue(FamilySymbol symbol, TLOParameterDefinition parameterDefinition, object value)
        {
            // Targets the parameter on this one family type only.
            ParameterAccessors.IParameterAccessor accessor = new ParameterAccessors.FamilySymbolParameter(symbol, parameterDefinition);
            parameterValueSetter.SetParameterValue(accessor, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]public void SetParameterValues(Document document, IReadOnlyDictionary<Guid, TLOParameterDefinition> parameterDefinitions, TLOParametersContent parametersContent)
        {
            Dictionary<Guid, FamilyParameterAccess.ParameterHandle> accessors = new Dictionary<Guid, FamilyParameterAccess.ParameterHandle>();
            // The indexer throws KeyNotFoundException for any value key that has no definition,
            // and the loop stops there with nothing applied yet.
            foreach (KeyValuePair<Guid, object> entry in parametersContent.ParametersValues) { TLOParameterDefinition parameterDefinition = parameterDefinitions[entry.Key]; 
                ParameterAccessors.IParameterAccessor accessor = new ParameterAccessors.FamilyDocumentParameter(document, parameterDefinition); 
                accessors.Add(entry.Key, accessor); 
            }
            // Applies all values in one call only after every key has an accessor.
            parameterValueSetter.ApplyParametersContent(accessors, parametersContent);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]public void SetParameterValues(FamilySymbol symbol, IReadOnlyDictionary<Guid, TLOParameterDefinition> parameterDefinitions, TLOParametersContent parametersContent)
        {
            Dictionary<Guid, FamilyParameterAccess.ParameterHandle> accessors = new Dictionary<Guid, FamilyParameterAccess.ParameterHandle>();
            foreach (KeyValuePair<Guid, object> entry in parametersContent.ParametersValues)
            {
                // As in the document overload, a value key with no matching definition throws
                // before anything is written.
                TLOParameterDefinition parameterDefinition = parameterDefinitions[entry.Key];
                ParameterAccessors.IParameterAccessor accessor = new ParameterAccessors.FamilySymbolParameter(symbol, parameterDefinition); 
                accessors.Add(entry.Key, accessor); 
            }
            parameterValueSetter.ApplyParametersContent(accessors, parametersContent);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]public object GetParameterValue(FamilySymbol symbol, TLOParameterDefinition parameterDefinition)
        {
            Parameter parameter = ParameterDefinitionExtensions.GetParameter(parameterDefinition, symbol);
            // If the parameter is not found on the symbol, the method returns null. Callers cannot
            // tell that apart from a parameter whose value reads as null.
            object value = parameter != null ? ParameterDefinitionExtensions.GetValue(parameter) : null;
 
            return value;
        }
    }
}
