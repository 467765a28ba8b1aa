using System;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>The shared parameters of the project model that the element helpers read, by their GUID.</summary>
    public static class ProjectModelGuids
    {
        public static readonly Guid PP_MOUNTING = new Guid("7d2c4a61-2b9e-4f0a-8c55-1e3f5a6b0201");
        public static readonly Guid PP_MELVEMEXDIMENSIONTYPE = new Guid("7d2c4a61-2b9e-4f0a-8c55-1e3f5a6b0202");
    }
}
