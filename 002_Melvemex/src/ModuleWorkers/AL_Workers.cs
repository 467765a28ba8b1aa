/*
 * Adds extension helpers over the Revit API for finding and deleting elements by class and name,
 * reading an MEP curve's size parameter, and reading a text parameter from a family instance's
 * type. Name lookups use a FilteredElementCollector restricted to one class and compare names
 * case-insensitively; the single-element and deletion helpers both build on that query. Deletion
 * runs through a transaction wrapper and is skipped when there are no ids. The type parameter is
 * found by a GUID set once in the static constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ALBLComparerSystem;
using ALBLLogManager;
using ALBLLogManager.InternalAnalyticsSystem;
using ALGeometrySystem;
using ALGeometrySystem.ALBLSupport;
using ALGeometrySystem.ALGeometry;
using ALGeometrySystem.ALGeometryInstances;
using ALGeometrySystem.ALGeometryLocation.WorkingPlane;
using ALLanguageSystem;
using ALTL;
using ALTL.LinearAlgebra.Normalizations;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using SCBLModelSystem.ModelEntitiesSupport;
using SCBLModelSystem.ModelEntitiesSupport.ModelMatrix;
using SCBLModelSystem.ModelEntitiesSupport.ModelReferences.ModelPointPairs;
using SCBLModelSystem.ModelEntitiesSupport.Storage;
using SCULGeneral.Cast;
using SCULGeneral.Filter;


namespace ModuleWorkers
{
    public static class AL_Workers
    {
        #region Private Properties
        private static readonly System.Guid SymbolParameterGuid;
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AL_Workers()
        {
            // The GUID is built once, on first use of the class; if the returned string is not a
            // valid GUID, the Guid constructor throws and the class fails to initialize.
            SymbolParameterGuid = new System.Guid(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12758));
        }

        #region ExtensionMethods
        // Document.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Element GetElementByName
            (
                this Document document,
                Type         systemType,
                string       strElementName
            )
        {
            // Gives the first match in collector order, or null when nothing matches; any further
            // elements with the same name are ignored.
            return document.GetElementsByName(systemType, strElementName).FirstOrDefault();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Element> GetElementsByName
            (
                this Document document,
                Type         systemType,
                string       strElementName
            )
        {
            FilteredElementCollector filteredElementCollector = new FilteredElementCollector(document);
            filteredElementCollector.OfClass(systemType);
            // The query is lazy, so names are compared only when the result is enumerated;
            // OrdinalIgnoreCase makes "Level 1" and "LEVEL 1" both match.
            return filteredElementCollector.Cast<Element>().Where(e => e.Name.Equals(strElementName, StringComparison.OrdinalIgnoreCase));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteElementsByName
            (
                this Document document,
                Type         systemType,
                string       strElementName
            )
        {
            // ToList runs the whole query before any element is deleted.
            List<ElementId> listElementIds = document.GetElementsByName(systemType, strElementName)
                .Cast<Element>()
                .Select(e => e.Id)
                .ToList();
            document.DeleteElements(listElementIds);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteElements
            (
                this Document             document,
                ICollection<ElementId>   elementIds
            )
        {
            // With no ids the wrapper is never called, so nothing is opened for an empty deletion.
            if (elementIds.Count > 0)
            {
                // The delete call is passed to the wrapper as an action together with the
                // document, so the deletion runs inside it.
                RevitTransactions.TransactionWrapper.Wrap(document, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(12724), () => document.Delete(elementIds));
            }
        }


        // MEPCurve.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetSizeParameter
            (
                this MEPCurve mepCurve
            )
        {
            // Pipes and flex pipes give their diameter parameter; every other MEPCurve type falls
            // back to the calculated-size parameter.
            return mepCurve is Autodesk.Revit.DB.Plumbing.Pipe || mepCurve is Autodesk.Revit.DB.Plumbing.FlexPipe
                 ? mepCurve.get_Parameter(BuiltInParameter.RBS_PIPE_DIAMETER_PARAM)
                 : mepCurve.get_Parameter(BuiltInParameter.RBS_CALCULATED_SIZE);
        }


        // FamilyInstance.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSymbolParameterValue
            (
                this FamilyInstance familyInstance
            )
        {
            // A null instance or a type without this parameter yields null instead of a value.
            string strParameterValue = familyInstance?.Symbol.get_Parameter(SymbolParameterGuid)?.AsString();
            // Empty and whitespace-only values become null, so callers only need to test for null.
            return string.IsNullOrWhiteSpace(strParameterValue) ? null : strParameterValue;
        }
        #endregion
    }
}
