/*
 * Extension methods on Revit elements that read parameters, stored key/value data, levels, views,
 * connectors and dependent elements. Parameter lookups by Guid or name fall back from a family
 * instance to its type (Symbol). The extended-data helpers all follow one round trip:
 * GetExtendedData reads the element's ExtendedData through a new ExtendedDataStorage, a key is
 * changed in memory, and SetDataStorage writes the whole object back, either inside
 * DaltavoTransactionWrapper or directly under the caller's open transaction. The connector helpers
 * build on GetConnectorManager, and they log and swallow exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BrarivoPlPlacer;
using BrarivoPlPlacer.Exts;
using BrarivoPlPlacer.Model;
using RevitModelTools;
using Melvemex.MiriNor.Shared.Revit.BL.Geometry;
using Melvemex.MiriNor.Shared.Revit.BL.General;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;

namespace Placer.API.Extensions
{
    public static class ElementExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter get_Parameter(this Element element, BuiltInParameter parameter)
        {
            Parameter param = null;
            if (element != null)
                param = element.get_Parameter(parameter);
            return param;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter get_Parameter(this Element element, Guid parameter)
        {
            // Looks on the instance first; only when the instance has no such parameter does a
            // family instance fall back to its type, so a value on the instance wins over one on
            // the type.
            var param = element.get_Parameter(parameter);
            if (param == null && element is FamilyInstance)
                param = ((FamilyInstance)element).Symbol.get_Parameter(parameter);
            return param;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter get_Parameter(this Element element, string parameter)
        {
            // LookupParameter matches by name, so this has the same instance-then-type fallback as
            // the Guid overload.
            var param = element.LookupParameter(parameter);
            if (param == null && element is FamilyInstance)
                param = ((FamilyInstance)element).Symbol.LookupParameter(parameter);
            return param;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter get_Parameter(this Element element, ElementId parameterIdValue)
        {
            Parameter param = null;
            if (element != null)
                param = element.get_Parameter((BuiltInParameter)parameterIdValue.IntegerValue);
            return param;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetParameterAny(this Element element, string parameterName)
        {
            if (element == null)
                return null;

            // Walks every parameter and returns the first one whose definition name matches, so
            // with two parameters of the same name the result depends on enumeration order; unlike
            // get_Parameter(string) there is no fallback to the type.
            return element.Parameters.OfType<Parameter>().FirstOrDefault(p => p.Definition.Name == parameterName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Parameter GetParameterAny(this Element element, BuiltInParameter builtInParameter)
        {
            if (element == null)
                return null;

            // Matches by built-in id over the whole parameter set, and returns the first match or
            // null.
            return element.Parameters.OfType<Parameter>().FirstOrDefault(p => p.GetBuiltInParameterId() == builtInParameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasSameParameterValue(this Element element, string p, string comp)
        {
            // Both names are parameter names on the same element, not values; a blank name means
            // there is nothing to compare.
            if (string.IsNullOrWhiteSpace(p) || string.IsNullOrWhiteSpace(comp))
                return false;
            var param = element?.GetParameterAny(p);
            var paramComp = element?.GetParameterAny(comp);
            // Values are compared only when both parameters exist, p has a value, and both
            // definitions share ParameterType and UnitType, e.g. a length compared with a text
            // parameter gives false before any value is read.
            if (param == null || !param.HasValue || paramComp == null || param.Definition.ParameterType != paramComp.Definition.ParameterType || param.Definition.UnitType != paramComp.Definition.UnitType)
                return false;
            var val = param.GetParameterValue();
            // Compares the value of p with the value of comp without changing either parameter.
            return paramComp.HasValue && Equals(val, paramComp.GetParameterValue());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPlatformMountpoint(this Element element)
        {
            try
            {
                // Only family instances qualify, and the value is read from the type, not the
                // instance; any other element, or a missing parameter, yields null.
                var val = (element as FamilyInstance)?.Symbol.get_Parameter(ProjectModelGuids.PP_MOUNTING);
                return val?.AsString();
            }
            catch
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsElementAvailableAndFilled(this Element element)
        {
            var result = false;
            // IsValidObject is checked first; the Document and Id reads sit inside try because a
            // stale element can still throw, and any throw leaves the result false.
            if (element != null && element.IsValidObject)
            {
                try
                {
                    if (element.Document != null && !ElementId.InvalidElementId.Equals(element.Id))
                        result = true;
                }
                catch
                {
                    // ignored
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ExtendedData GetExtendedData(this Element element)
        {
            // A fresh storage object is made on every call, so nothing is cached between reads;
            // null means the element has no stored data.
            var storage = new ExtendedDataStorage();
            return storage.GetExtendedData(element);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDataStorage(this Element element, ExtendedData data)
        {
            var storage = new ExtendedDataStorage();
            storage.SetExtendedData(element, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ExtendedData GetOrCreateExtendedData(this Element element)
        {
            // The new empty ExtendedData is not saved here; it only reaches the element when a
            // setter calls SetDataStorage.
            return element.GetExtendedData() ?? new ExtendedData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsDataStorageKey(this Element element, string key)
        {
            var data = element.GetExtendedData();
            // Missing data and a missing key both give false.
            return data?.Data.ContainsKey(key) == true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeleteExtendedDataKey(this Element element, string key)
        {
            var result = false;
            var data = element.GetExtendedData();
            if (data != null)
            {
                // The result reports whether the key existed, but the data is written back in any
                // case whenever the element had stored data at all.
                result = data.Data.Remove(key);
                DaltavoTransactionWrapper.Wrap(element.Document, "Remove ExtendedData on element", () => element.SetDataStorage(data));
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExtendedDataKey(this Element element, string key)
        {
            string result = null;
            var data = element.GetExtendedData();
            // Leaves result null when there is no data or no such key.
            data?.Data.TryGetValue(key, out result);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int? GetExtendedDataKeyAsInt(this Element element, string key)
        {
            int? result = null;
            var data = element.GetExtendedData();
            if (data != null)
                result = data.TryReadAsInt(key);
            return result;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetExtendedDataKeyIfEqualTo(this Element element, string key, string val, StringComparison comparison)
        {
            var result = false;
            var keyValue = element.GetExtendedDataKey(key);
            // A missing key gives false even when val is null, so null is never counted as equal
            // to an absent key.
            if (keyValue != null)
                result = keyValue.Equals(val, comparison);
            return result;        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetExtendedDataKey(this Element element, string key, string val)
        {
            var extendedData = element.GetOrCreateExtendedData();
            extendedData[key] = val;
            // Wrapped in DaltavoTransactionWrapper, unlike StoreExtendedDataKey(string, string),
            // which writes directly and relies on the caller's transaction.
            DaltavoTransactionWrapper.Wrap(element.Document, "Set Extended data", () => element.SetDataStorage(extendedData));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StoreExtendedDataKey(this Element element, string key, string val)
        {
            var extendedData = element.GetOrCreateExtendedData();
            // Reads, changes one key and writes back the whole object; a caller must already hold
            // an open transaction, as this does not start one.
            extendedData[key] = val;
            element.SetDataStorage(extendedData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetExtendedDataKey(this Element element, string[] keys, string[] vals)
        {
            // Keys and values are paired by index, so the two arrays are checked through
            // GenericValidator before anything is written.
            GenericValidator.ValidateEqualityOfContainerCount(keys.Length, vals.Length);
            var extendedData = element.GetOrCreateExtendedData();
            for (int i = 0; i < keys.Length; i++)
            {
                // All pairs go into one ExtendedData object, which is then stored in a single
                // wrapped write rather than one write per key.
                extendedData[keys[i]] = vals[i];
            }

            DaltavoTransactionWrapper.Wrap(element.Document, "Set Extended data", () => element.SetDataStorage(extendedData));
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StoreExtendedDataKey(this Element element, string key, int val)
        {
            var extendedData = element.GetOrCreateExtendedData();
            // Unlike the string overload of the same name, this int overload writes inside
            // DaltavoTransactionWrapper.
            extendedData.WriteAsInt(key, val);
            DaltavoTransactionWrapper.Wrap(element.Document, "Set Extended data", () => element.SetDataStorage(extendedData));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetExtendedDataKey(this Element element, string key, int val)
        {
            var extendedData = element.GetOrCreateExtendedData();
            extendedData.WriteAsInt(key, val);
            // Unlike the string overload of the same name, this int overload writes directly and
            // relies on the caller's transaction.
            element.SetDataStorage(extendedData);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetExtendedDataKey(this Element element, string[] keys, int[] vals)
        {
            GenericValidator.ValidateEqualityOfContainerCount(keys.Length, vals.Length);
            var extendedData = element.GetOrCreateExtendedData();
            for (int i = 0; i < keys.Length; i++)
            {
                // Each int is written through WriteAsInt, the same path GetExtendedDataKeyAsInt
                // reads back with TryReadAsInt.
                extendedData.WriteAsInt(keys[i], vals[i]);
            }

            DaltavoTransactionWrapper.Wrap(element.Document, "Set Extended data", () => element.SetDataStorage(extendedData));
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Level GetLevelViaInstanceLevelParam(this Element elem)
        {
            try
            {
                if (elem == null)
                    return null;
                // MEP curves give their ReferenceLevel; every other element resolves LevelId in
                // its document and keeps the result only if it is a Level.
                if (elem is MEPCurve curve)
                    return curve.ReferenceLevel;
                var instance = elem.Document.GetElement(elem.LevelId);
                if (instance != null && instance is Level level)
                    return level;
                return null;
            }
            catch
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IntersectWith(this Element a1, View v1)
        {
            // True when the element itself or its whole category is hidden in the view;
            // GetValidPlacementViewsByViewTypes uses this to drop such views.
            return a1.IsHidden(v1) || a1.Category.IsHidden(v1);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Parameter GetFamilyElevationParam(this Element element)
        {
            // The explicit static call picks the BuiltInParameter overload, so a null element
            // yields null here instead of throwing.
            var param = ElementExtensions.get_Parameter(element, BuiltInParameter.INSTANCE_SCHEDULE_ONLY_LEVEL_PARAM);
            return param;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetFamilyElevationParamIsValid(this Element element)
        {            
            var param = element.GetFamilyElevationParam();
            return param != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementId GetFamilyElevationParamValue(this Element element)
        {
            ElementId result = null;
            var param = element.GetFamilyElevationParam();
            // The level is kept only when the parameter stores an ElementId; any other storage
            // type gives null.
            if (param != null && param.StorageType == StorageType.ElementId)
            {
                result = param.AsElementId();
            }
            return result;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Level GetFamilyElevation(this Element element)
        {
            Level result = null;
            var levelId = element.GetFamilyElevationParamValue();
            if (levelId != null)
            {
                // The cast gives null when the id does not resolve to a Level.
                var level = element.Document.GetElement(levelId) as Level;
                result = level;
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFamilyElevations(this Element element, Level lvl, NewTransaction newTransaction)
        {   
            // The write goes through GetOrStartTransaction with the caller's NewTransaction
            // setting.
            element.Document.GetOrStartTransaction(newTransaction, () =>
                {
                    var param = element.GetFamilyElevationParam();
                    if (param != null && param.StorageType == StorageType.ElementId)
                    {
                        // A null level writes InvalidElementId, which clears the association
                        // instead of skipping the write.
                        param.Set(lvl != null ? lvl.Id : ElementId.InvalidElementId);
                    }
                }

            );            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElementId GetLevelId(this Element element)
        {
            var id = element.LevelId;
            // Falls back to the schedule-level parameter when the element has no regular level,
            // e.g. a family hosted on a face reports InvalidElementId here.
            if (id == null || id == ElementId.InvalidElementId)
                id = element.GetFamilyElevationParamValue();
            return id;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static Level GetLevel(this Element element)
        {
            // An invalid LevelId resolves to no element, and the cast turns anything that is not a
            // Level into null, which triggers the fallback below.
            var lvl = element.Document.GetElement(element.LevelId) as Level;
            if (lvl == null)
                lvl = element.GetFamilyElevation();
            return lvl;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<View> GetValidPlacementViewsByViewTypes(this Element element, ViewType[] viewTypes)
        {
            // Keeps only non-template views that have a GenLevel, pass HasViewDiscipline, have one
            // of the requested view types, and in which neither the element nor its category is
            // hidden.
            return element.Document.GetElementsOfType<View>().Where(item => item.GenLevel != null && !item.IsTemplate && item.HasViewDiscipline() && viewTypes.Contains(item.ViewType) && !element.IntersectWith(item));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static View FindBestPlacementView(this Element element, IEnumerable<View> viewCandidates, UnitGroup? preferredUnitGroup)
        {
            // With zero or one candidate the first candidate, or null, is returned unchanged.
            var result = viewCandidates.FirstOrDefault();
            if (viewCandidates.Count() > 1)
            {
                //filter by preferred unit group
                if (preferredUnitGroup != null)
                {
                    // If no candidate supports the unit group, the filtered sequence is empty and
                    // result stays the first of the unfiltered candidates.
                    viewCandidates = viewCandidates.Where(item => item.SupportsUnitGroup(preferredUnitGroup.Value));
                }
                if (viewCandidates.Count() > 0)
                {
                    result = viewCandidates.FirstOrDefault();

                    //candidates with expected level association
                    var filteredCandidatesByLevel = new List<View>();
                    // The owner level comes from LevelId or ReferenceLevel first and from the
                    // schedule-level parameter second.
                    var ownerLevel = element.GetLevelViaInstanceLevelParam();
                    ownerLevel = ownerLevel == null ? element.GetFamilyElevation() : ownerLevel;
                    if (ownerLevel != null)
                    {
                        foreach (var view in viewCandidates)
                        {
                            if (view.GenLevel.Id == ownerLevel.Id)
                            {
                                filteredCandidatesByLevel.Add(view);
                            }
                        }
                        // A single view on the owner's level wins at once. Example: three
                        // candidates on levels 1, 1 and 2 with the element on level 1 give two
                        // matches, so the loop below picks whichever of those two shows the
                        // element.
                        if (filteredCandidatesByLevel.Count == 1)
                        {
                            return filteredCandidatesByLevel[0];
                        }
                        foreach (var filteredCandidatesByLevelView in filteredCandidatesByLevel)
                        {
                            // A collector scoped to the view returns the elements visible in it,
                            // so this picks the first same-level view that actually shows the
                            // element.
                            if (new FilteredElementCollector(element.Document, filteredCandidatesByLevelView.Id).Any(item2 => item2.Id.Equals(element.Id)))
                            {
                                return filteredCandidatesByLevelView;
                            }
                        }
                    }
                }
            }

            // Reached when no level matched, or several matched and none showed the element; it is
            // the first candidate that passed the unit-group filter.
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FamilyElementVisibility GetIsVisibleInFamily(this Element element)
        {
            FamilyElementVisibility result = null;
            var param = ElementExtensions.get_Parameter(element, BuiltInParameter.FAMILY_ELEM_VISIBILITY_TYPE);
            if (param != null && param.StorageType == StorageType.Integer)
            {
                // The integer flags on the parameter are turned into a FamilyElementVisibility; a
                // missing parameter, or one that is not an integer, gives null.
                result = FamilyElementVisibilityExtensions.FromVisibilityFlags(param.AsInteger());
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetIsVisibleInFamily(this Element element, FamilyElementVisibility value)
        {
            var param = ElementExtensions.get_Parameter(element, BuiltInParameter.FAMILY_ELEM_VISIBILITY_TYPE);
            if (param != null && param.StorageType == StorageType.Integer)
            {
                // The new settings are merged with the flags already stored, not written over
                // them, before the merged value is set.
                var currentVal = value.MergeVisibilityFlags(param.AsInteger());
                param.Set(currentVal);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Phase GetPhase(this Element element)
        {
            try
            {
                if (element == null)
                    return null;
                // The phase is the one the element was created in, not the one it was demolished
                // in.
                var phase = element.Document.GetElement(element.CreatedPhaseId);
                if (phase != null && phase is Phase p)
                    return p;
                return null;
            }
            catch
            {
                return null;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUnconnected(this Element element)
        {
            try
            {
                if (element == null)
                    return false;
                // Only End connectors count; a null list means GetConnectors failed or got a null
                // element, and it gives false.
                var refConns = element.GetConnectors(new HashSet<ConnectorType> { ConnectorType.End });
                if (refConns == null)
                    return false;
                // An element with no End connectors at all counts as unconnected.
                if (refConns.Count < 1)
                    return true;
                // Returns true when any End connector is null or not connected.
                return refConns.Any(connector => connector == null || !connector.IsConnected);
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as connected, that is false.
                Logger.LogException(e);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Connector> GetConnectors(this Element element, HashSet<ConnectorType> filtersType)
        {
            if (element == null)
                return null;
            try
            {
                var connectors = new List<Connector>();
                var conMgr = element.GetConnectorManager();
                // An element without a connector manager gives an empty list rather than null, so
                // null here only means a null element or an exception.
                if (conMgr == null || conMgr.Connectors == null)
                    return connectors;
                foreach (Connector connector in conMgr.Connectors)
                {
                    if (connector == null)
                        continue;
                    // A null filter accepts every connector type, but an empty set accepts none,
                    // because Contains is false for every type.
                    if (filtersType != null && !filtersType.Contains(connector.ConnectorType))
                        continue;
                    connectors.Add(connector);
                }

                return connectors;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                return null;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Connector> GetConnectors(this Element element, XYZ connectorOrigin, HashSet<ConnectorType> filtersType)
        {
            if (element == null || connectorOrigin == null)
                return null;
            try
            {
                // Origins are compared with IsAlmostEqualTo's tolerance. If the inner call returns
                // null, Where throws, and the catch turns that into an empty list.
                return element.GetConnectors(filtersType).Where(conn => conn.Origin.IsAlmostEqualTo(connectorOrigin)).ToList();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                return new List<Connector>();
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Element> GetConnectedElements(this Element element, HashSet<ConnectorType> filtersType)
        {
            if (element == null)
                return null;
            try
            {
                // Connectors are sorted by origin X, then Y, then Z before owners are
                // de-duplicated, so each owner lands in the position of its lowest-sorted
                // connector.
                var connectedElements = element.GetReferencedConnectors(filtersType).OrderBy(connector => connector.Origin.X).ThenBy(connector => connector.Origin.Y).ThenBy(connector => connector.Origin.Z).ToList();
                var elements = new List<Element>();
                connectedElements.ForEach(refConn =>
                {
                    // Owners are compared by integer id, so an element reached through several
                    // connectors is added only once.
                    if (!elements.Any(item => item.Id.IntegerValue == refConn.Owner.Id.IntegerValue))
                        elements.Add(refConn.Owner);
                });
                return elements;
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Connector> GetReferencedConnectors(this Element element, HashSet<ConnectorType> filtersType)
        {
            if (element == null)
                return null;
            try
            {
                var refConns = new List<Connector>();
                var conMgr = element.GetConnectorManager();
                if (conMgr == null || conMgr.Connectors == null)
                    return refConns;
                foreach (Connector conn in conMgr.Connectors)
                {
                    // For each own connector, AllRefs holds the connectors it references, and
                    // those are the ones collected below.
                    if (conn == null || conn.AllRefs == null)
                        continue;
                    foreach (Connector refConn in conn.AllRefs)
                    {
                        if (refConn == null)
                            continue;
                        // Here a null or empty filter means no type filtering, unlike
                        // GetConnectors. A reference is kept only if the two connectors are really
                        // connected.
                        if ((filtersType != null && filtersType.Count >= 1 && !filtersType.Contains(refConn.ConnectorType)) ||
                            !conn.IsConnectedTo(refConn))
                            continue;
                        refConns.Add(refConn);
                    }
                }
                return refConns;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConnectorManager GetConnectorManager(this Element element)
        {
            if (element == null)
                return null;
            try
            {
                switch (element)
                {
                    case FamilyInstance instance:
                        // Family instances expose connectors through MEPModel; if MEPModel is null
                        // the access throws, and the catch returns null.
                        return instance.MEPModel.ConnectorManager;
                    case MEPCurve mepCurve:
                        return mepCurve.ConnectorManager;
                    default:
                        return null;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidDimensionElement(this Element dim)
        {
            // The check matches the exact type DetailLine, not subclasses; such a line counts as a
            // dimension only when it has stored extended data.
            if (dim.GetType() == typeof(DetailLine))
            {
                return dim.GetExtendedData() != null;
            }
            var fi = dim as FamilyInstance;
            if (fi == null) return false;
            var param = fi.Symbol.get_Parameter(ProjectModelGuids.PP_MELVEMEXDIMENSIONTYPE);
            if (param == null) return false;
            string dimType = param.AsString();
            // Family instances qualify only when their type's dimension-type parameter equals
            // Strings.Text.DimensionType exactly, by ordinal case-sensitive string Equals.
            if (string.IsNullOrEmpty(dimType) || !(Strings.Text.DimensionType.Equals(dimType)))
                return false;
            return true;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RotateAroundOrigin(this Element element, XYZ setOrigin, XYZ setDirection, double rotateAngle)
        {
            // The unbound line through setOrigin along setDirection is the rotation axis, and
            // Revit reads the angle in radians.
            Line axis = Line.CreateUnbound(setOrigin, setDirection);
            element.Location.Rotate(axis, rotateAngle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BuiltInCategory GetBuiltInCategoryAll(this Element element)
        {
            // Elements that are not family instances report INVALID, and instances go to the
            // FamilyInstance overload.
            if (!(element is FamilyInstance fi))
                return BuiltInCategory.INVALID;
            return fi.GetBuiltInCategoryAll();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Element> GetAllAffectedDependentElement(this Element element)
        {
            var doc = element.Document;
            ICollection<ElementId> elementDependentIds;
            // This is a Transaction, and Revit lets one start only when no other transaction is
            // open on the document.
            using (var trans = new Transaction(doc, "Get All Affected Dependent Element"))
            {
                try
                {
                    trans.Start();
                    // Delete returns the ids of the element and of everything removed with it; the
                    // rollback in finally restores them all whether or not Delete threw.
                    elementDependentIds = doc.Delete(element.Id);                    
                }
                finally
                {
                    trans.RollBack();
                }
                
            }
            // The ids are resolved only after the rollback, so GetElement finds the restored
            // elements, and the element itself is among them.
            return elementDependentIds.Select(item => doc.GetElement(item)).ToList();
        }

        /// <summary>
        /// Same delete-and-roll-back probe as above, but through DaltavoTransaction, and the
        /// element's own id is removed from the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<ElementId> GetAllDependentDeleted(this Element element)
        {
            GenericValidator.ValidateNotNull(element);
            IList<ElementId> deletedIds;
            var transaction = DaltavoTransaction.GetTransaction(element.Document);
            try
            {
                transaction.Start("Get all deleted Dependent with Element Delete");
                // The element's integer id is kept so it can be taken out of the deleted set
                // below.
                int i = element.Id.IntegerValue;
                var deletedIdsCollection = element.Document.Delete(element.Id);
                // The null-conditional leaves deletedIds null if Delete returns null; that is then
                // caught by the validation after the rollback.
                deletedIds = deletedIdsCollection?.Where(id => id.IntegerValue != i).ToList();
            }
            finally
            {               
                transaction.RollBack();
            }                  
            GenericValidator.ValidateNotNull(deletedIds);
            return deletedIds;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasValidCurtainDimension(this Element element)
        {
            GenericValidator.ValidateNotNull(element);
            // A dimension counts only when deleting the element would delete it too, that is, when
            // it depends on the element.
            var dims = element.GetAllDependentDeleted().Select(id => element.Document.GetElement(id));
            // True when at least one such dependent dimension is locked; dependents that are not
            // dimensions are ignored.
            return dims.OfType<Dimension>().Any(d => d.IsLocked);
        }
    }
}
