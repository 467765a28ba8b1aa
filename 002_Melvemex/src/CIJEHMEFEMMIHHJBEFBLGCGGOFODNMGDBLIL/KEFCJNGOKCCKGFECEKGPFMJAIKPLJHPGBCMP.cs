namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// The add-in's branding, resolved from the service locator under key 1718 (the entry
    /// application registers its branding there at startup). Only the members its callers in the
    /// build use are declared here.
    /// </summary>
    public interface KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP
    {
        /// <summary>The brand value that prefixes the branded schedule names.</summary>
        string EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE();

        /// <summary>The application's name (the title of the licence notice the command base shows).</summary>
        string IJOANOADJMIMPNLHKDJANDPBIGEOLANGNOFE();

        /// <summary>True for the generic (unbranded) product; branded schedules are then not filtered by brand.</summary>
        bool IsGeneric { get; }

        /// <summary>The text the node-solver solution window shows as its title.</summary>
        string CHIMJMEOPGNKMAPCFDCKABLPMOJLINODPMKL();
    }
}
