using System;
using System.Linq;
using Autodesk.Revit.DB;
using Guarding;
using Melvemex.MiriNor.Shared.Revit.BL.Platform;

namespace Melvemex.Core.BL.Platform
{
    /// <summary>
    /// Short parameter guarantees for the core functions; the checks are the project's Guard ones.
    /// </summary>
    public static class P
    {
        /// <summary>
        /// Throws ArgumentNullException for a null value.
        /// </summary>
        public static void DictionaryPropertyGuarantee(object value, string name)
        {
            Guard.ArgumentNotNull(value, name);
        }

        /// <summary>
        /// Throws for a null or empty string.
        /// </summary>
        public static void StringGuarantee(string value)
        {
            Guard.ArgumentNotNullOrEmpty(value, string.Empty);
        }

        /// <summary>
        /// Throws ArgumentException unless <paramref name="lower"/> is smaller than <paramref name="upper"/>.
        /// </summary>
        public static void SmallerGuarantee(int lower, int upper)
        {
#pragma warning disable CS0618
            Guard.True(lower < upper);
#pragma warning restore CS0618
        }

        /// <summary>
        /// The first element of the given class with exactly this name, or null.
        /// </summary>
        public static Element UniversalGetElementType(this Document document, Type type, string name)
        {
            return new FilteredElementCollector(document).OfClass(type).FirstOrDefault(item => string.Equals(item.Name, name, StringComparison.Ordinal));
        }

        /// <summary>
        /// Deletes the element of the given class with this name, in its own transaction; nothing
        /// happens when there is none.
        /// </summary>
        public static void UniversalDeleteElementType(this Document document, Type type, string name)
        {
            Element element = document.UniversalGetElementType(type, name);
            if (element != null)
            {
                DaltavoTransactionWrapper.Wrap(document, name, () => document.Delete(element.Id));
            }
        }

        /// <summary>
        /// Millimetres to feet, Revit's internal length unit.
        /// </summary>
        public static double MMToFeet(this double millimetres)
        {
            return Melvemex.MiriNor.Shared.Revit.BL.Platform.Math.MMToFeet(millimetres);
        }
    }
}
