namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// The add-in's branding, resolved from the service locator under key 1718 (the entry
    /// application registers its branding there at startup). Only the members its callers in the
    /// build use are declared here.
    /// </summary>
    public interface KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP : Melvemex.UIPlPlacer.Client.BL.AppInfo.IApplicationInfo
    {
        /// <summary>The brand value that prefixes the branded schedule names.</summary>
        string EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE();

        /// <summary>The application's name (the title of the licence notice the command base shows).</summary>
        string IJOANOADJMIMPNLHKDJANDPBIGEOLANGNOFE();

        /// <summary>True for the generic (unbranded) product; branded schedules are then not filtered by brand.</summary>
        bool IsGeneric { get; }

        /// <summary>The text the node-solver solution window shows as its title.</summary>
        string CHIMJMEOPGNKMAPCFDCKABLPMOJLINODPMKL();

        /// <summary>The product's name (log and settings folder, error reports, update client, message-box captions).</summary>
        string AppName { get; }

        /// <summary>The crash reporter's endpoint argument (ErrataGardenClientHandler; its base takes it as the report's application name).</summary>
        string KKINPLDMPOLDHFKCHPJGBFCKPNKAOLNAIPDG();

        /// <summary>The client id the main form sends with content requests (the manufacturer it shows).</summary>
        string ClientId { get; }

        /// <summary>The product logo the main form shows.</summary>
        System.Windows.Media.ImageSource Logo { get; }

        /// <summary>Sets the client id when the main form switches to another manufacturer.</summary>
        void SetClientId(string clientId);

        /// <summary>The contact address the hamburger menu's "contact us" writes to (SetMailAddress).</summary>
        string GetMailAddress();
    }
}
