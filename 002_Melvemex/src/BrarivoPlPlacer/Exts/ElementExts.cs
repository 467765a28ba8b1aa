/*
 * Null-tolerant accessors for an element's connectors, parameters, level and point location.
 */
namespace BrarivoPlPlacer.Exts
{
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;
using System.Linq;

	public static class ElementExts
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ConnectorManager GetConnectorManager(this Element element)
		{
			if (element == null)
			{
				return null;
			}

			ConnectorManager connectorManager = null;
			try
			{
				// Family instances reach connectors through MEPModel; other element types yield
				// null, and any exception thrown on the way is caught and yields null.
				if (element is FamilyInstance familyInstance)
				{
					connectorManager = familyInstance.MEPModel.ConnectorManager;
				}
				else if (element is MEPCurve mepCurve)
				{
					connectorManager = mepCurve.ConnectorManager;
				}
			}
			catch
			{
			}

			return connectorManager;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Connector GetConnector(this Element element, XYZ connectorOrigin)
		{
			// Returns the first connector whose origin matches within IsAlmostEqualTo's default
			// tolerance, or null when there is no manager or no match.
			return (element.GetConnectorManager()?.Connectors)?.Cast<Connector>().FirstOrDefault(connector => connector.Origin.IsAlmostEqualTo(connectorOrigin));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Parameter GetParameter(this Element element, BuiltInParameter builtInParameter)
		{
			Parameter result = null;
			if (element != null)
			{
				result = element.get_Parameter(builtInParameter);
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Parameter FindParameter(this Element element, System.Guid guid)
		{
			// The instance parameter is looked up first, then the parameter on the instance's type
			// (Symbol).
			Parameter parameter = element?.get_Parameter(guid);
			if (parameter != null)
			{
				return parameter;
			}

			return (element as FamilyInstance)?.Symbol.get_Parameter(guid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Parameter FindParameter(this Element element, string name)
		{
			// Blank names return null before any lookup.
			if (string.IsNullOrWhiteSpace(name))
			{
				return null;
			}

			Parameter parameter = element?.LookupParameter(name);
			if (parameter != null)
			{
				return parameter;
			}

			return (element as FamilyInstance)?.Symbol.LookupParameter(name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Level GetLevel(this Element element)
		{
			// The result is null when LevelId does not resolve to a Level.
			return element.Document.GetElement(element.LevelId) as Level;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationPoint GetLocationPoint(this Element element)
		{
			// The result is null when the element's Location is not a point, for example when it
			// is curve-based.
			return element.Location as LocationPoint;
		}
	}
}
