/*
 * Extension methods that map a model part to its Revit element. The part's internal id becomes an
 * ElementId that is looked up in a document, and its transform origin becomes an XYZ.
 */
using Autodesk.Revit.DB;
using Melvemex.MiriNor.Shared.BL.ModelSystem;

namespace RevitModelTools
{
	public static class ElementExtension
	{
		public static Element GetRevitElement(this IModelPart iModelPart, Document document)
		{
			ElementId revitElementId = GetRevitElementId(iModelPart);
			// A null id stands for a null part, a part without an id, or an id that
			// ALElementId.IsInvalid rejects, and each of these returns null without a lookup.
			if (null == revitElementId)
			{
				return null;
			}
			return document.GetElement(revitElementId);
		}

		public static ElementId GetRevitElementId(this IModelPart iModelPart)
		{
			if (iModelPart == null)
			{
				return null;
			}
			if (iModelPart.Id == null)
			{
				return null;
			}
			ElementId elementId = new ElementId(iModelPart.Id.InternalId);
			if (ALDLXMLSystem.ALR.ALElementId.IsInvalid(elementId))
			{
				return null;
			}
			return elementId;
		}

		public static XYZ GetRevitMatrixOrigin(this IModelPart iModelPart)
		{
			Melvemex.Shared.General.GeometrySystem.IGePoint3d origin = iModelPart.TransformMatrix.Origin;
			return new XYZ(origin.X, origin.Y, origin.Z);
		}
	}
}
