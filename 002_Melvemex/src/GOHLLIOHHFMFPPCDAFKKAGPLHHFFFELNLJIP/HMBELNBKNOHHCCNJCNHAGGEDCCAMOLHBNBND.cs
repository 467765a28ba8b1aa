namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM face of the shared key/value table IADFLMIO…: is-on check, lookup, write, switch on, switch off.
    /// </summary>
    [ComVisible(true)]
    public interface HMBELNBKNOHHCCNJCNHAGGEDCCAMOLHBNBND
    {
        bool CFOCOAMPJILFPFDAOIHPLMLENLDMOFNBAPDA();

        string BLDMKJPKKJDGPADDBPMPDAAHNCFOBDFCBCNJ(string key);

        void JKAANAEGKIICLJNAPFJPBKGJLOIAIMDBLNNK(string key, string value);

        void GJBNLBIKMJJMOOFLOIELECBNEPLOKDEJPHNJ();

        void EOCIPMDPAKHJFEBFMFBBKHHENKLMHLFPAPEG();
    }
}
