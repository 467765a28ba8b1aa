// Plain stand-in for the Revit API (Revit can't be had here): copying elements between documents
// (ElementTransformUtils) and its paste options.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CopyPasteOptions
    {
        private IDuplicateTypeNamesHandler handler;

        public void SetDuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler)
        {
            this.handler = handler;
        }

        public IDuplicateTypeNamesHandler GetDuplicateTypeNamesHandler() => handler;
    }

    public static class ElementTransformUtils
    {
        /// <summary>
        /// Copies the elements of the source document into the destination document; each copy
        /// gets a fresh id there, and the ids of the copies are returned in order. Ids not found
        /// in the source are skipped.
        /// </summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            List<ElementId> copied = new List<ElementId>();
            foreach (ElementId id in elementsToCopy)
            {
                Element source = sourceDocument.GetElement(id);
                if (source != null)
                {
                    copied.Add(source.CopyTo(destinationDocument).Id);
                }
            }
            return copied;
        }

        /// <summary>
        /// Copies the element within its document, moved by <paramref name="translation"/>; the copy
        /// gets a fresh id and a location of its own. Returns the id of the copy.
        /// </summary>
        public static ICollection<ElementId> CopyElement(Document document, ElementId elementToCopy, XYZ translation)
        {
            List<ElementId> copied = new List<ElementId>();
            Element source = document.GetElement(elementToCopy);
            if (source == null)
            {
                throw new Autodesk.Revit.Exceptions.ArgumentException("The element is not in the document.");
            }
            Element copy = source.CopyTo(document);
            if (source.Location is LocationPoint point)
            {
                copy.Location = new LocationPoint { Point = point.Point };
            }
            else if (source.Location is LocationCurve curve)
            {
                copy.Location = new LocationCurve { Curve = curve.Curve };
            }
            if (copy.Location != null && translation != null && !translation.IsZeroLength())
            {
                copy.Location.Move(translation);
            }
            copied.Add(copy.Id);
            return copied;
        }

        /// <summary>Moves the element by <paramref name="translation"/> (its location point or curve).</summary>
        public static void MoveElement(Document document, ElementId elementToMove, XYZ translation)
        {
            document.GetElement(elementToMove)?.Location?.Move(translation);
        }

        /// <summary>Moves each of the elements by <paramref name="translation"/>.</summary>
        public static void MoveElements(Document document, ICollection<ElementId> elementsToMove, XYZ translation)
        {
            foreach (ElementId id in elementsToMove)
            {
                MoveElement(document, id, translation);
            }
        }

        /// <summary>Rotates the element about <paramref name="axis"/> by <paramref name="angle"/> radians.</summary>
        public static void RotateElement(Document document, ElementId elementToRotate, Line axis, double angle)
        {
            document.GetElement(elementToRotate)?.Location?.Rotate(axis, angle);
        }
    }
}
