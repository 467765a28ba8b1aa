// Stand-in for the document-management folder system the add-in's document context asks for the record of a model
// file (drawing, its project and profile, the project's folder on the server, the output language). That system
// (its server and database) can't be had here, so no file is registered in it: every lookup finds nothing.
using Melvemex.Shared.General.TransferLayer;
using Melvemex.Shared.MiriNor.TransferLayer.FolderSystem;
using Melvemex.Shared.MiriNor.TransferLayer.UserManagementSystem;

namespace Melvemex.Shared.MiriNor.TransferLayer.FolderSystem
{
    /// <summary>A record of the folder system; Parent is the record it belongs to (drawing, project, profile).</summary>
    public abstract class FolderSystemDTO : DTO
    {
        public int Id { get; set; }

        public DTO Parent { get; set; }
    }

    public class DTODrawing : FolderSystemDTO
    {
    }

    public class DTOProject : FolderSystemDTO
    {
    }

    public class DTOProfile : FolderSystemDTO
    {
    }
}

namespace Melvemex.Shared.MiriNor.TransferLayer.UserManagementSystem
{
    /// <summary>The signed-in user's session with the folder system.</summary>
    public class DTOSCContext : DTO
    {
    }
}

namespace Melvemex.Shared.MiriNor.BusinessLayer.FolderSystem
{
    /// <summary>Records of files kept in folders.</summary>
    public class BLFileManager
    {
        public DTO GetByFullName(string fullName, DTOSCContext context) => null;

        public DTO GetByFullNameNoContext(string fullName) => null;

        public string GetFullPathNoContext(DTOProject project) => null;

        public string GetOutputLanguageNoContext(string fullName) => null;
    }

    /// <summary>Records of models kept on a model server.</summary>
    public class BLRSDrawingManager
    {
        public DTOCollection GetByFullNameFromServer(string fullName, string centralServerPath, string version, DTOSCContext context) => new DTOCollection();

        public DTOCollection GetByFullNameFromServerNoContext(string fullName, string centralServerPath, string version) => new DTOCollection();

        public string GetOutputLanguageForServerFileNoContext(string fullName, string centralServerPath, string version) => null;
    }
}
