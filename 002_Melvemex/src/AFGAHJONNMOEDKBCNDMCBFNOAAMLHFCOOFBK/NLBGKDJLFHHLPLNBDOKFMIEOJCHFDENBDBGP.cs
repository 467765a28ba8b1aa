namespace AFGAHJONNMOEDKBCNDMCBFNOAAMLHFCOOFBK
{
    /// <summary>
    /// The add-in's usage tracker, resolved from the service locator under key 1718 (registered by
    /// the command initializer). Only the event call the schedules dialog makes is declared here.
    /// </summary>
    public interface NLBGKDJLFHHLPLNBDOKFMIEOJCHFDENBDBGP
    {
        /// <summary>Records one usage event: its id and a value (callers pass an empty one).</summary>
        void EHKBLIJFOOEPIKJLCINGKODMNDFPOBPJNCAM(string eventId, string value);
    }
}
