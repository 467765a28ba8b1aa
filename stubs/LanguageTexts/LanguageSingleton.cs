// Stand-in for the add-in's language text tables behind Melvemex.Shared.General.LanguageSystem.LanguageSingleton
// (the language resource files with the texts by code are not in the tree). Nothing is decoded: a text asked for by
// its code is the placeholder built from the code alone (the same one the hidden-string stand-ins give, see
// stubs/HiddenStrings/Placeholder.cs); texts asked for by key are not available, so those lookups report "not found".
using System.Linq;

namespace Melvemex.Shared.General.LanguageSystem
{
    internal sealed class LanguageSingleton
    {
        private static readonly LanguageSingleton Instance = new LanguageSingleton();

        public static LanguageSingleton GetInstance() => Instance;

        /// <summary>The text of a code with its parameters (those given) after it.</summary>
        public static string LoadString(int code, params object[] parameters)
        {
            var given = (parameters ?? new object[0]).Where(p => p != null).Select(p => p.ToString()).ToArray();
            return given.Length == 0 ? HiddenStrings.Placeholder.Text(code) : HiddenStrings.Placeholder.Text(code) + " " + string.Join(" ", given);
        }

        /// <summary>Language the texts are asked in; the placeholders do not depend on it.</summary>
        public string LanguageCurrent { get; set; }

        public bool LoadStringByCode(int code, ref string text)
        {
            text = LoadString(code);
            return true;
        }

        public string LoadStringByLanguageAndCode(string language, int code) => LoadString(code);

        public bool LoadStringByLanguageAndCode(string language, int code, ref string text, ref string errorText) =>
            LoadStringByCode(code, ref text);

        /// <summary>The table from keys to codes is not available: no key is known.</summary>
        public int GetCodeByKey(string key) => -1;

        public bool LoadStringByKey(string key, ref string text) => false;

        public bool LoadStringByLanguageAndKey(string language, string key, ref string text, ref string errorText) => false;

        public bool BuildMessage(ref string message, int code, object p1, object p2, object p3, object p4, object p5)
        {
            message = LoadString(code, p1, p2, p3, p4, p5);
            return true;
        }

        public bool BuildMessageByLanguage(string language, ref string message, int code, object p1, object p2, object p3, object p4, object p5, ref string errorText) =>
            BuildMessage(ref message, code, p1, p2, p3, p4, p5);
    }
}
