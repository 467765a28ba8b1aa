namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// Shows the licence notices (declared by GEOKIFNN…, registered by the loader under key 1718).
    /// The member its callers use: the command base reports a refused licence check through it.
    /// </summary>
    public interface JHKENIAFAEDGFFLJHIGKHBKNEJOOEKIDJFDI
    {
        /// <summary>Shows the notice named by message under the given title.</summary>
        void PFGBKPDAODCEDJNBBIOCOLEEKODPDDJDIAKA(string title, string message);
    }
}
