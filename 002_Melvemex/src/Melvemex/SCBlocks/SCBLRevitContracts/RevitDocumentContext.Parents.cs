using Melvemex.Shared.General.TransferLayer;
using Melvemex.Shared.MiriNor.TransferLayer.FolderSystem;

namespace Melvemex.SCBlocks.SCBLRevitContracts
{
    public partial class RevitDocumentContext
    {
        /// <summary>
        /// The nearest record of type T above the given one (drawing, then project, then profile);
        /// null when there is none or no record is given.
        /// </summary>
        private static T GetParentOfType<T>(DTO dto) where T : DTO
        {
            DTO parent = (dto as FolderSystemDTO)?.Parent;
            while (parent != null && !(parent is T))
            {
                parent = (parent as FolderSystemDTO)?.Parent;
            }
            return parent as T;
        }
    }
}
