/*
 * Declares a text-lookup contract with a settable Language property and lookups keyed by name, by
 * group plus name, or by numeric id. Many lookups come in pairs: one returns a bool and writes the
 * text into a ref string, and the other returns the string directly. Several overloads also take a
 * doDefault flag. FormatText accepts up to five separate objects or a params array.
 */
using System.IO.Compression;

namespace HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO
{
    public interface ILanguageProvider
    {
        string Language { get; set; }
        bool GetText(string name, ref string value);
        string GetText(string name);
        bool GetText(string name, bool doDefault, ref string value);
        string GetGroupText(string group, string name);
        bool GetGroupText(string group, string name, ref string value);
        bool GetGroupText(string group, string name, bool doDefault, ref string value);
        /// <summary>
        /// GetTextId returns the id directly, while TryGetTextId returns a bool and passes the id
        /// back through its ref argument.
        /// </summary>
        int GetTextId(string name);
        LanguageTextEntry GetTextEntry(string name);
        bool TryGetTextId(string name, ref int value);
        bool GetTextById(int id, ref string value);
        bool GetTextById(int id, bool doDefault, ref string value);
        bool GetNamedText(string name, int id, ref string value);
        string GetNamedText(string name, int id);
        bool GetNamedText(string name, int id, bool doDefault, ref string value);
        string FormatText(int id, bool doDefault);
        string FormatText(int id, bool doDefault, params object[] parameters);
        string FormatText(int id, bool doDefault, object p0);
        string FormatText(int id, bool doDefault, object p0, object p1);
        string FormatText(int id, bool doDefault, object p0, object p1, object p2);
        string FormatText(int id, bool doDefault, object p0, object p1, object p2, object p3);
        string FormatText(int id, bool doDefault, object p0, object p1, object p2, object p3, object p4);
        string GetTextWithDefault(string name, string defval, bool isreference);
        string GetReferenceText(string name, int id, bool isreference);
        string GetReferenceText(string name, int id, bool isreference, params object[] parameters);
        /// <summary>
        /// This is the only GetNamedText overload that also takes format parameters.
        /// </summary>
        string GetNamedText(string name, int id, params object[] parameters);
    }
}
