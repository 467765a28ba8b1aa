namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    /// <summary>
    /// Where the subscription service keeps its notice state between runs (a JSON text it reads
    /// back at start-up and writes after every change); the settings store MyResources provides it.
    /// </summary>
    public interface JJGBNBDDLENBIGBEMPHCBJPEENPJDOHFEILP
    {
        /// <summary>The stored state text; null when nothing was stored yet.</summary>
        string FMNILJPKFACACJONHABGPIEGGAGDEELIHJEN();

        /// <summary>Stores the state text.</summary>
        void KOHFGHKBJEBFGIKMAODCAGKGJDAPILGCHDOL(string state);
    }
}
