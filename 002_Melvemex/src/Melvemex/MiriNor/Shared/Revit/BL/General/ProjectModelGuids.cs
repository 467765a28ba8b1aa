using System;

namespace Melvemex.MiriNor.Shared.Revit.BL.General
{
    /// <summary>The shared parameters of the project model that the element helpers read, by their GUID.</summary>
    public static class ProjectModelGuids
    {
        // The GUIDs are not in the tree: each is a placeholder carrying its number in the first field and zeros
        // elsewhere (visibly not a real one).
        public static readonly Guid PP_MOUNTING = new Guid(0x201, 0, 0, new byte[8]);
        public static readonly Guid PP_MELVEMEXDIMENSIONTYPE = new Guid(0x202, 0, 0, new byte[8]);
    }
}
