// Stand-in for the obfuscated string table MDKNOLMJ….OBFMIKMJ… (its decoder and resources are not in the tree).
// DNAHBJHL…(id) returns a placeholder built from the id alone (see Placeholder.cs); nothing is decoded.
// Two callers reach it through a namespace nested in their own (CIJEHMEF….MDKNOLMJ…, FLIENBBN….MDKNOLMJ…),
// so the same class stands there too.
namespace MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL
{
    internal static class OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
    {
        internal static string DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(int id) { return HiddenStrings.Placeholder.Text(id); }
        internal static string DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(long id) { return HiddenStrings.Placeholder.Text(id); }
    }
}

namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL
{
    internal static class OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
    {
        internal static string DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(int id) { return HiddenStrings.Placeholder.Text(id); }
    }
}

namespace FLIENBBNPFIDLEBNLDFCLFPPLLONJCDEKABF.MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL
{
    internal static class OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE
    {
        internal static string DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(int id) { return HiddenStrings.Placeholder.Text(id); }
    }
}
