using System;

namespace Shared.Revit.Common
{
    /// <summary>
    /// The shared parameters the pipe-length export reads and writes, by their GUID.
    /// </summary>
    public static class ParameterTemplate
    {
        public static readonly Guid TotalLength = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0101");
        public static readonly Guid Gtin = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0102");
        public static readonly Guid ArticleNr = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0103");
        public static readonly Guid ArticleDescription = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0104");
        public static readonly Guid ArticleType = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0105");
        public static readonly Guid ProductType = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0106");
        public static readonly Guid PipeId = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0107");
        public static readonly Guid Jsonstring = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0108");
        public static readonly Guid PipeDiameter = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c0109");
        public static readonly Guid PipeSystem = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c010a");
        public static readonly Guid AdditionalProductLenght = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c010b");
        public static readonly Guid ProductLenght = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c010c");
        public static readonly Guid SystemClassification = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c010d");
        public static readonly Guid Generic = new Guid("3e6b0f1a-6d1c-4c39-9a51-6b1a2f0c010e");
    }
}
