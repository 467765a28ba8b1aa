/*
 * Wraps a string that must hold at least one non-whitespace character. The check runs once, at
 * construction, and the text can only be read back afterwards.
 */
namespace KMKPPFOENKAHGEPNIFEBKCDJLJKGALEODIMJ
{
    public class NonEmptyText
    {
        private string _value;

        internal NonEmptyText(string value)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            // Null, empty and whitespace-only input all throw ArgumentNullException, so any
            // instance holds real text.
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new System.ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(199938));
            }
            SetValue(value);
        }

        public string GetValue()
        {
            return _value;
        }

        private void SetValue(string value)
        {
            _value = value;
        }
    }
}
