using System;

namespace Shared.Revit.Common
{
    /// <summary>
    /// The shared parameters the pipe-length export reads and writes, by their GUID.
    /// </summary>
    public static class ParameterTemplate
    {
        // The GUIDs are not in the tree: each is a placeholder carrying its number in the first field and zeros
        // elsewhere (visibly not a real one).
        public static readonly Guid TotalLength = new Guid(0x101, 0, 0, new byte[8]);
        public static readonly Guid Gtin = new Guid(0x102, 0, 0, new byte[8]);
        public static readonly Guid ArticleNr = new Guid(0x103, 0, 0, new byte[8]);
        public static readonly Guid ArticleDescription = new Guid(0x104, 0, 0, new byte[8]);
        public static readonly Guid ArticleType = new Guid(0x105, 0, 0, new byte[8]);
        public static readonly Guid ProductType = new Guid(0x106, 0, 0, new byte[8]);
        public static readonly Guid PipeId = new Guid(0x107, 0, 0, new byte[8]);
        public static readonly Guid Jsonstring = new Guid(0x108, 0, 0, new byte[8]);
        public static readonly Guid PipeDiameter = new Guid(0x109, 0, 0, new byte[8]);
        public static readonly Guid PipeSystem = new Guid(0x10a, 0, 0, new byte[8]);
        public static readonly Guid AdditionalProductLenght = new Guid(0x10b, 0, 0, new byte[8]);
        public static readonly Guid ProductLenght = new Guid(0x10c, 0, 0, new byte[8]);
        public static readonly Guid SystemClassification = new Guid(0x10d, 0, 0, new byte[8]);
        public static readonly Guid Generic = new Guid(0x10e, 0, 0, new byte[8]);
    }
}
