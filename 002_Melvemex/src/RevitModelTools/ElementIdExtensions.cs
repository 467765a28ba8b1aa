
using Autodesk.Revit.DB;
using BrarivoPlPlacer.Exts;

namespace RevitModelTools
{
    public static class ElementIdExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsNullOrInvalid(this ElementId element)
        {
            // Both a null reference and the invalid id count as "no element", so callers need only
            // this one check.
            return element == null || element == ElementId.InvalidElementId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Element ToElement(this ElementId elementId, Document document)
        {
            // Any exception from the lookup is swallowed and turned into null. A failure therefore
            // looks the same as a missing element.
            try
            {
                if (elementId == null)
                {
                    return null;
                }

                return document.GetElement(elementId);
            }
            catch
            {
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Level GetLevel(this ElementId elementId, Document document)
        {
            // Every failure, including one while reading the level, gives null. Callers cannot
            // tell a missing element from an element without a level.
            try
            {
                // Returns early so that a null id never reaches the lookup.
                if (elementId == null)
                {
                    return null;
                }

                Element ele = ToElement(elementId, document);
                if (ele == null)
                {
                    return null;
                }

                return ele.GetLevel();
            }
            catch
            {
                return null;
            }
        }
    }
}
