namespace ConnectorTools
{
#region Namespaces
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
#endregion

/// <summary>
/// Static helpers over Revit connectors. Elements that are neither a FamilyInstance nor an MEPCurve
/// have no connector manager here, so every lookup on them yields null or an empty list.
/// </summary>
public class ConnectorUtils
{
[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static ConnectorManager GetConnectorManager(ElementId id, Document document)
{
if (object.Equals(id, null)) {
throw new ArgumentNullException("id");
}
if (object.Equals(document, null)) {
throw new ArgumentNullException("document");
}
return ConnectorUtils.GetConnectorManager(document.GetElement(id));
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static ConnectorManager GetConnectorManager(Element element)
{
if (object.Equals(element, null)) {
throw new ArgumentNullException("element");
}
ConnectorManager manager = null;
FamilyInstance familyInstance = element as FamilyInstance;
if (!object.Equals(familyInstance, null)) {
// A family instance without an MEP model (for example a plain furniture family) gives null here
// rather than throwing.
manager = familyInstance.MEPModel?.ConnectorManager;
} else {
MEPCurve mepCurve = element as MEPCurve;
if (!object.Equals(mepCurve, null)) {
manager = mepCurve.ConnectorManager;
}
}
return manager;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static Connector FindConnectedConnector(Connector connector, ConnectorType connectorType)
{
return ConnectorUtils.FindConnectedConnector(connector, connectorType, true);
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static Connector FindConnectedConnectorOfOtherType(Connector connector, ConnectorType connectorType)
{
return ConnectorUtils.FindConnectedConnector(connector, connectorType, false);
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<Connector> GetConnectors(IEnumerable<ElementId> ids, Document document, HashSet<ConnectorType> connectorTypes)
{
if (object.Equals(ids, null)) {
throw new ArgumentNullException("ids");
}
if (object.Equals(document, null)) {
throw new ArgumentNullException("document");
}
if (object.Equals(connectorTypes, null)) {
throw new ArgumentNullException("connectorTypes");
}
return ConnectorUtils.CollectConnectors(ids, document, connectorTypes);
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<Connector> GetConnectors(IEnumerable<ElementId> ids, Document document)
{
if (object.Equals(ids, null)) {
throw new ArgumentNullException("ids");
}
if (object.Equals(document, null)) {
throw new ArgumentNullException("document");
}
return ConnectorUtils.CollectConnectors(ids, document, null);
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
private static List<Connector> CollectConnectors(IEnumerable<ElementId> ids, Document document, HashSet<ConnectorType> connectorTypes)
{
List<Connector> result = new List<Connector>();
foreach (ElementId id in ids) {
// Ids that resolve to no element reach the Element overload as null and throw
// ArgumentNullException, so callers must pass only live ids.
ConnectorManager manager = ConnectorUtils.GetConnectorManager(id, document);
if (!object.Equals(manager, null) && !object.Equals(manager.Connectors, null)) {
foreach (Connector connector in manager.Connectors) {
if (!object.Equals(connector, null)) {
// A null type set means no filtering; an empty set matches nothing.
if (object.Equals(connectorTypes, null) || connectorTypes.Contains(connector.ConnectorType)) {
result.Add(connector);
}
}
}
}
}
return result;
}

/// <summary>
/// Disconnects every neighbour of the element and returns the connectors on the other side, so a
/// caller can reconnect them later. Duplicates appear if one neighbour is joined through two links.
/// </summary>
[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<Connector> DisconnectAll(Element element)
{
List<Connector> disconnected = new List<Connector>();
ConnectorManager manager = ConnectorUtils.GetConnectorManager(element);
if (object.Equals(manager, null) || object.Equals(manager.Connectors, null)) {
return disconnected;
}
foreach (Connector connector in manager.Connectors) {
if (!object.Equals(connector, null) && !object.Equals(connector.AllRefs, null) && connector.IsConnected) {
foreach (Connector other in connector.AllRefs) {
// AllRefs can list references that are not physical connections, so only true links are broken.
if (!object.Equals(other, null) && connector.IsConnectedTo(other)) {
connector.DisconnectFrom(other);
disconnected.Add(other);
}
}
}
}
return disconnected;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static Connector FindNearestFreeConnector(List<Connector> connectorList, XYZ point, double maxDistance)
{
if (object.Equals(connectorList, null)) {
throw new ArgumentNullException("connectorList");
}
if (connectorList.Count < 1) {
return null;
}
// The limit is inclusive and shrinks as candidates are found. With limit 1.0 and free connectors
// at 0.8 and 0.5, the 0.5 one wins; on a tie the later one in the list wins.
double bestDistance = maxDistance;
Connector nearest = null;
foreach (Connector connector in connectorList) {
// Connected connectors are skipped, and null entries in the list are not guarded and will throw.
if (!connector.IsConnected) {
double distance = connector.Origin.DistanceTo(point);
if (distance <= bestDistance) {
bestDistance = distance;
nearest = connector;
}
}
}
return nearest;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
private static Connector FindConnectedConnector(Connector connector, ConnectorType connectorType, bool matchType)
{
if (object.Equals(connector, null)) {
throw new ArgumentNullException("connector");
}
Connector found = null;
foreach (Connector other in connector.AllRefs) {
// Skips references back to the same element, so a connector linked to a sibling on its own owner
// is never returned.
if (!object.Equals(other, null) && other.Owner.Id.IntegerValue != connector.Owner.Id.IntegerValue) {
// matchType true keeps only the given type, false keeps every other type; the first match in
// AllRefs is returned.
if ((matchType ? other.ConnectorType == connectorType : other.ConnectorType != connectorType) && other.IsConnectedTo(connector)) {
found = other;
break;
}
}
}
return found;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static Connector GetCurveConnector(MEPCurve mepCurve, ConnectorType connectorType)
{
if (object.Equals(mepCurve, null)) {
throw new ArgumentNullException("mepCurve");
}
// Unlike GetConnectorManager, this assumes the curve always has a manager.
ConnectorSet connectors = mepCurve.ConnectorManager.Connectors;
if (object.Equals(connectors, null) || connectors.Size == 0) {
return null;
}
foreach (Connector connector in connectors) {
if (!object.Equals(connector, null) && connector.ConnectorType == connectorType) {
return connector;
}
}
return null;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<Connector> GetFilteredConnectors(Element element, IConnectorCondition filter)
{
List<Connector> result = new List<Connector>();
// With no filter given, every non-null connector is accepted.
IConnectorCondition connectorFilter = filter ?? new AnyConnectorCondition();
ConnectorManager manager = ConnectorUtils.GetConnectorManager(element);
if (object.Equals(manager, null)) {
return result;
}
ConnectorSet connectors = manager.Connectors;
if (object.Equals(connectors, null) || connectors.Size == 0) {
return result;
}
foreach (Connector connector in connectors) {
if (!object.Equals(connector, null)) {
if (connectorFilter.Matches(connector)) {
result.Add(connector);
}
}
}
return result;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<Connector> GetConnectedConnectors(Element element, IConnectorCondition filter, IConnectionCondition connectionFilter)
{
IConnectorCondition connectorFilter = filter ?? new AnyConnectorCondition();
// With no reference filter given, the default one is used in its place.
IConnectionCondition referenceFilter = connectionFilter ?? new AnyConnectionCondition();
List<Connector> ownConnectors = ConnectorUtils.GetFilteredConnectors(element, connectorFilter);
List<Connector> result = new List<Connector>();
foreach (Connector own in ownConnectors) {
if (!object.Equals(own.AllRefs, null)) {
foreach (Connector other in own.AllRefs) {
if (!object.Equals(other, null)) {
// The candidate is passed first and the element's own connector second; custom filters must expect
// that order.
if (referenceFilter.Matches(other, own)) {
result.Add(other);
}
}
}
}
}
return result;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<Tuple<Connector, Connector>> GetConnectionPairs(Element element, IConnectorCondition filter, IConnectionCondition connectionFilter)
{
IConnectorCondition connectorFilter = filter ?? new AnyConnectorCondition();
IConnectionCondition referenceFilter = connectionFilter ?? new AnyConnectionCondition();
List<Connector> ownConnectors = ConnectorUtils.GetFilteredConnectors(element, connectorFilter);
List<Tuple<Connector, Connector>> result = new List<Tuple<Connector, Connector>>();
foreach (Connector own in ownConnectors) {
if (!object.Equals(own.AllRefs, null)) {
foreach (Connector other in own.AllRefs) {
if (!object.Equals(other, null)) {
if (referenceFilter.Matches(other, own)) {
// Each pair is (own connector, neighbour), in the same order as the filter call.
result.Add(Tuple.Create<Connector, Connector>(own, other));
}
}
}
}
}
return result;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static List<Connector> GetConnectedConnectors(Connector connector, IConnectionCondition connectionFilter)
{
IConnectionCondition referenceFilter = connectionFilter ?? new AnyConnectionCondition();
List<Connector> result = new List<Connector>();
// No null check on connector, so a null argument throws NullReferenceException rather than
// ArgumentNullException.
foreach (Connector other in connector.AllRefs) {
if (!object.Equals(other, null)) {
if (referenceFilter.Matches(other, connector)) {
result.Add(other);
}
}
}
return result;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static Connector GetConnectorById(Element element, int connectorId)
{
ConnectorUtils.ConnectorIdMatcher matcher = new ConnectorUtils.ConnectorIdMatcher();
matcher.connectorId = connectorId;
// Returns the first connector with that Id, or null if none matches or the element has no
// connectors.
return ConnectorUtils.GetFilteredConnectors(element, new AnyConnectorCondition()).FirstOrDefault<Connector>(new Func<Connector, bool>(matcher.IsMatch));
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static bool HaveSameOwner(Connector first, Connector second)
{
// A connector with no owner never counts as sharing one, even when both owners are null.
if (object.Equals(first.Owner, null) || object.Equals(second.Owner, null)) {
return false;
}
return first.Owner.Id == second.Owner.Id;
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public ConnectorUtils()
{
}
/// <summary>
/// Holds the wanted Id so the match can be passed to FirstOrDefault as a delegate.
/// </summary>
private sealed class ConnectorIdMatcher
{
public int connectorId;

[MethodImplAttribute(MethodImplOptions.NoInlining)]
public ConnectorIdMatcher()
{
}

[MethodImplAttribute(MethodImplOptions.NoInlining)]
internal bool IsMatch(Connector conn)
{
return conn.Id == this.connectorId;
}
}
}
}
