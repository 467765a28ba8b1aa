// The shared startup's missing pieces (PlacerStartup registers them), written from that caller.
using System.IO;

namespace RevitServices
{
    /// <summary>
    /// A service the startup registers under key 1718 (as MGICCAMA… over AMCDHAMN…); nothing in the
    /// tree resolves it or calls a member of it.
    /// </summary>
    public interface DIOPHPHBGDCKANOOBPBFILLFPDGABJMOOBHD
    {
    }

    /// <summary>The part the startup builds MGICCAMA… from; no member of it is called.</summary>
    public class AMCDHAMNNCFHJFNFFKKGGKNCIPMKIIEBJAJC
    {
    }

    /// <summary>The startup's DIOPHPHB… service, holding the part it is built from.</summary>
    public class MGICCAMAACJGCAIEKAMFAOOLPBGCAOGLDMHN : DIOPHPHBGDCKANOOBPBFILLFPDGABJMOOBHD
    {
        private readonly AMCDHAMNNCFHJFNFFKKGGKNCIPMKIIEBJAJC part;

        public MGICCAMAACJGCAIEKAMFAOOLPBGCAOGLDMHN(AMCDHAMNNCFHJFNFFKKGGKNCIPMKIIEBJAJC part)
        {
            this.part = part;
        }
    }

    /// <summary>
    /// The folders the command's helpers read from, as the startup registers them for the running
    /// Revit version: the schedule templates lie in a folder named by that version beside the
    /// add-in's assembly, the documentation files beside the assembly.
    /// </summary>
    public class AddInFolderProvider : PlacerContracts.IAddInFolderProvider
    {
        private readonly string revitVersion;

        public AddInFolderProvider(string revitVersion)
        {
            this.revitVersion = revitVersion;
        }

        public string GetScheduleTemplateFolder() => Path.Combine(GetAddInFolder(), revitVersion);

        public string GetAddInFolder() => Path.GetDirectoryName(typeof(AddInFolderProvider).Assembly.Location);
    }
}
