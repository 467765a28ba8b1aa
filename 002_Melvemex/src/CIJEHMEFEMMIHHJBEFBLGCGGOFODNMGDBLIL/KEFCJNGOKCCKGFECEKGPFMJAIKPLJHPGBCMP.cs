namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// The add-in's branding, resolved from the service locator under key 1718 (the entry
    /// application registers its branding there at startup). Only the member the schedules
    /// dialog calls is declared here.
    /// </summary>
    public interface KEFCJNGOKCCKGFECEKGPFMJAIKPLJHPGBCMP
    {
        /// <summary>The brand value that prefixes the branded schedule names.</summary>
        string EHOLNNMABGIANOGBGBHCMMOCJFLBPBHCNMDE();
    }
}
