// Stand-in shared by all hidden-string and runtime-guard stand-ins in this folder.
// The original string tables are obfuscated resources that are not in the tree; nothing is decoded here.
// A hidden string is replaced by a placeholder built from its id (or key) alone: the same id always
// gives the same text, and no plain text of the original is put in its place.
using System.Collections;

namespace HiddenStrings
{
    internal static class Placeholder
    {
        internal const string Prefix = "str_";

        internal static string Text(long id)
        {
            return Prefix + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static string Key(string key)
        {
            return Prefix + key;
        }
    }

    /// <summary>Object behind the <c>X.Instance</c>/<c>X.Table</c>/<c>X.Decoder</c>... shapes of the string helpers.</summary>
    internal sealed class Lookup
    {
        internal static readonly Lookup Shared = new Lookup();

        public string Get(int id) { return Placeholder.Text(id); }
        public string GetString(int id) { return Placeholder.Text(id); }
        public string Decode(int id) { return Placeholder.Text(id); }
        public string GetText(int id) { return Placeholder.Text(id); }
    }

    /// <summary>Object behind the <c>X.Values[id]</c> shape: the placeholder of the id.</summary>
    internal sealed class IndexedLookup
    {
        internal static readonly IndexedLookup Shared = new IndexedLookup();

        public string this[int id] { get { return Placeholder.Text(id); } }
    }

    /// <summary>Object behind the <c>X.Instance</c>/<c>X.Current</c>/<c>X.Default</c> shapes of the guards; every call does nothing.</summary>
    internal sealed class NoOpGuard
    {
        internal static readonly NoOpGuard Shared = new NoOpGuard();

        public void Initialize() { }
        public void Verify() { }
        public void Check() { }
        public void EnsureInitialized() { }
        public void Register(string key) { }
        public void Register(Hashtable values) { }
        public void Notify(string key) { }
    }
}
