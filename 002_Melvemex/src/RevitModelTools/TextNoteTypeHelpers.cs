using Autodesk.Revit.DB;

namespace RevitModelTools
{
    /// <summary>Text note type helpers of the text note creator.</summary>
    public static class TextNoteTypeHelpers
    {
        /// <summary>The type's text size (TEXT_SIZE) in millimetres; null when the type has no text size.</summary>
        public static double? GetTextSizeMillimetres(TextNoteType noteType)
        {
            Parameter size = noteType.get_Parameter(unchecked((BuiltInParameter)(-1006301)));
            return size == null ? (double?)null : size.AsDouble() * 304.8;
        }
    }
}
