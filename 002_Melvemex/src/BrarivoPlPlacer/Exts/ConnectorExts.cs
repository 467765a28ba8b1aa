/*
 * Connector helpers that find the connector on another element joined to a given one, and the
 * point where two connectors' Z axes cross. Both catch exceptions and return null.
 */
namespace BrarivoPlPlacer.Exts
{
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;

	public static class ConnectorExts
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Connector GetConnectedConnector(this Connector connector, ConnectorType connectorType, bool sameType)
		{
			try
			{
				if (connector == null)
				{
					return null;
				}

				foreach (Connector reference in connector.AllRefs)
				{
					// References owned by the same element are skipped, so only connections to
					// other elements are found.
					if (reference == null
					    || reference.Owner.Id.IntegerValue == connector.Owner.Id.IntegerValue)
					{
						continue;
					}

					// With sameType true the reference must have connectorType; with false it must
					// have any other type.
					if (sameType && reference.ConnectorType == connectorType
					    || !sameType && reference.ConnectorType != connectorType)
					{
						if (reference.IsConnectedTo(connector))
						{
							return reference;
						}
					}
				}
			}
			catch (Exception e)
			{
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XYZ GetIntersection(this Connector connector, Connector other)
		{
			return connector.GetIntersection(other, out _);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XYZ GetIntersection(this Connector connector, Connector other,
			out SetComparisonResult result)
		{
			result = SetComparisonResult.BothEmpty;
			try
			{
				// Each ray is twice the distance between origins, so origins 3 apart give rays of
				// length 6.
				double length = (connector.Origin - other.Origin).GetLength() * 2.0;
				Line curve = Line.CreateBound(connector.Origin, connector.Origin + connector.CoordinateSystem.BasisZ * length);
				Line line = Line.CreateBound(other.Origin, other.Origin + other.CoordinateSystem.BasisZ * length);
				result = curve.Intersect(line, out IntersectionResultArray intersectionResultArray);
				// Only a single crossing point is returned; no crossing or an overlap gives null,
				// while result still holds the comparison.
				if (intersectionResultArray != null && intersectionResultArray.Size == 1)
				{
					return intersectionResultArray[0].XYZPoint;
				}
			}
			catch (Exception e)
			{
			}

			return null;
		}
	}
}
