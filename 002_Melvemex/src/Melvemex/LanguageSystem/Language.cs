/*
 * Resolves a working language and turns numeric identifiers or free text into localized strings
 * for it, passing each lookup to the LanguageManager singleton and checking codes against
 * LanguageCatalog. The current language falls back to a default computed once from the thread's
 * culture at construction. Overloads without a language argument use CurrentLanguage, while the
 * Localize and LocalizeText overloads that take one validate it first, throwing for blank or
 * unknown codes. Overloads with separate object arguments funnel through LocalizeWithArguments,
 * which pads them to five values. Only LocalizeTextSafe catches exceptions.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using LanguageStrings;
using LanguageContracts;
using LanguageServices;
using LanguageInfo = HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.LanguageTextEntry;

namespace Melvemex.LanguageSystem
{
    /// <summary>
    /// Holds no cached strings; every call goes back to LanguageManager.Instance().
    /// </summary>
    internal class Language : ILanguage
    {
        /// <summary>
        /// Computed once in the constructor and never changed, so later culture changes on the
        /// thread are not picked up.
        /// </summary>
        private readonly string defaultLanguage;

        /// <summary>
        /// Null until assigned through CurrentLanguage; afterwards holds whatever NormalizeLanguage
        /// returned.
        /// </summary>
        private string currentLanguage;
        /// <summary>
        /// Example: culture name en-US becomes EN-US and is kept if the catalog knows it; the
        /// invariant culture has an empty name, which fails both the catalog check and the length
        /// test in NormalizeLanguage, so the stored fallback string is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Language()
        {
            defaultLanguage = NormalizeLanguage(CultureInfo.CurrentCulture.Name);
        }

        public string CurrentLanguage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Before any assignment, reads report the constructor's default rather than the
                // null field.
                if (string.IsNullOrEmpty(currentLanguage))
                {
                    return defaultLanguage;
                }
                return currentLanguage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The comparison is against the already normalized value, so assigning en-us while
                // EN-US is stored normalizes again and yields the same stored value.
                if (value != currentLanguage)
                {
                    currentLanguage = NormalizeLanguage(value);
                }
            }
        }
        /// <summary>
        /// GetLanguageId, GetLanguage and TryGetLanguageId forward to LanguageManager without the
        /// blank or catalog checks the Localize methods apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetLanguageId(string preferedLanguage)
        {
            return LanguageManager.Instance().GetLanguageId(preferedLanguage);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LanguageInfo GetLanguage(string preferedLanguage)
        {
            return LanguageManager.Instance().GetLanguage(preferedLanguage);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetLanguageId(string preferedLanguage, ref int language)
        {
            return LanguageManager.Instance().TryGetLanguageId(preferedLanguage, ref language);
        }
        /// <summary>
        /// Uses CurrentLanguage with combine true; Localize then validates that language, so a
        /// current value missing from the catalog surfaces here as an ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LocalizeIdentifier(int identifier, ref string localizedText)
        {
            return Localize(CurrentLanguage, identifier, true, ref localizedText);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LocalizeIdentifier(int identifier, bool combine, ref string localizedText)
        {
            return Localize(CurrentLanguage, identifier, combine, ref localizedText);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LocalizeText(string allText, ref string localizedText)
        {
            return LocalizeText(CurrentLanguage, allText, combine: true, ref localizedText);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LocalizeText(string allText, bool combine, ref string localizedText)
        {
            return LocalizeText(CurrentLanguage, allText, combine, ref localizedText);
        }
        /// <summary>
        /// Ignores the success flag, so the caller gets whatever LanguageManager returned, possibly
        /// blank, while validation exceptions still propagate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeText(string allText)
        {
            string localizedText = null;
            LocalizeText(allText, ref localizedText);
            return localizedText;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Localize(string language, int identifier, ref string text)
        {
            return Localize(language, identifier, combine: true, ref text);
        }
        /// <summary>
        /// Returns true only when the text has visible characters; text is overwritten either way,
        /// so a caller's earlier value is lost on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Localize(string language, int identifier, bool combine, ref string text)
        {
            // Runs before the catalog check so null and whitespace-only codes get
            // ArgumentNullException rather than the ArgumentException below.
            if (string.IsNullOrWhiteSpace(language))
            {
                throw new ArgumentNullException(StringStore.GetString(11228));
            }
            if (!IsSupportedLanguage(language))
            {
                throw new ArgumentException(StringStore.GetString(221912) + language);
            }
            // LanguageManager receives the caller's casing; only the catalog check works on an
            // uppercased copy.
            text = LanguageManager.Instance().Localize(identifier, language, combine);
            return !string.IsNullOrWhiteSpace(text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Localize(string language, int identifier)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                throw new ArgumentNullException(StringStore.GetString(11228));
            }
            if (!IsSupportedLanguage(language))
            {
                throw new ArgumentException(StringStore.GetString(221912) + language);
            }
            return LanguageManager.Instance().Localize(identifier, language, true);
        }
        /// <summary>
        /// Calls LanguageManager without a parameter array, unlike the overload below and
        /// LocalizeWithArguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifierWithParameters(string language, int identifier, bool combine)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                throw new ArgumentNullException(StringStore.GetString(11228));
            }
            if (!IsSupportedLanguage(language))
            {
                throw new ArgumentException(StringStore.GetString(221912) + language);
            }
            return LanguageManager.Instance().Localize(identifier, language, combine);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifierWithParameters(string language, int identifier, bool combine, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                throw new ArgumentNullException(StringStore.GetString(11228));
            }
            if (!IsSupportedLanguage(language))
            {
                throw new ArgumentException(StringStore.GetString(221912) + language);
            }
            return LanguageManager.Instance().Localize(identifier, language, combine, parameters);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LocalizeText(string language, string allText, ref string text)
        {
            return LocalizeText(language, allText, combine: true, ref text);
        }
        /// <summary>
        /// Always uses combine true. Up to five entries are spread into LocalizeWithArguments, so
        /// even an empty array reaches LanguageManager as five nulls; a blank result becomes
        /// string.Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Localize(string language, int identifier, params object[] parameters)
        {
            string text = string.Empty;
            switch (parameters.Length)
            {
                case 0:
                    if (!LocalizeWithArguments(language, ref text, identifier, true, null, null, null, null, null))
                    {
                        return string.Empty;
                    }
                    return text;
                case 1:
                    if (!LocalizeWithArguments(language, ref text, identifier, true, parameters[0], null, null, null, null))
                    {
                        return string.Empty;
                    }
                    return text;
                case 2:
                    if (!LocalizeWithArguments(language, ref text, identifier, true, parameters[0], parameters[1], null, null, null))
                    {
                        return string.Empty;
                    }
                    return text;
                case 3:
                    if (!LocalizeWithArguments(language, ref text, identifier, true, parameters[0], parameters[1], parameters[2], null, null))
                    {
                        return string.Empty;
                    }
                    return text;
                case 4:
                    if (!LocalizeWithArguments(language, ref text, identifier, true, parameters[0], parameters[1], parameters[2], parameters[3], null))
                    {
                        return string.Empty;
                    }
                    return text;
                case 5:
                    if (!LocalizeWithArguments(language, ref text, identifier, true, parameters[0], parameters[1], parameters[2], parameters[3], parameters[4]))
                    {
                        return string.Empty;
                    }
                    return text;
                // Six or more parameters are rejected because LocalizeWithArguments has only five
                // slots; seven arguments, for example, throw InvalidOperationException with the
                // count 7 in its message.
                default:
                    throw new InvalidOperationException(string.Concat(StringStore.GetString(221988), parameters.Length, StringStore.GetString(44466)));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LocalizeText(string language, string allText, bool combine, ref string text)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                throw new ArgumentNullException(StringStore.GetString(11228));
            }
            if (!IsSupportedLanguage(language))
            {
                throw new ArgumentException(StringStore.GetString(221912) + language);
            }
            text = LanguageManager.Instance().Localize(allText, language, combine);
            return !string.IsNullOrWhiteSpace(text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeText(string language, string allText)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                throw new ArgumentNullException(StringStore.GetString(11228));
            }
            if (!IsSupportedLanguage(language))
            {
                throw new ArgumentException(StringStore.GetString(221912) + language);
            }
            return LanguageManager.Instance().Localize(allText, language, true);
        }
        /// <summary>
        /// Skips the blank and catalog checks and swallows any exception, returning string.Empty
        /// then; a null result from LanguageManager is still returned as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeTextSafe(string language, string allText, bool combine)
        {
            string result = string.Empty;
            try
            {
                result = LanguageManager.Instance().Localize(allText, language, combine);
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Passes the caller's array through unchanged, without the five-slot padding of the
        /// object-argument overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifier(int identifier, bool combine, params object[] parameters)
        {
            return LocalizeIdentifierWithParameters(CurrentLanguage, identifier, combine, parameters);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifier(int identifier, bool combine)
        {
            return LocalizeIdentifierWithParameters(CurrentLanguage, identifier, combine);
        }
        /// <summary>
        /// The one- to five-argument overloads share this pattern: unused slots are null, and blank
        /// output is returned as string.Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifier(int identifier, bool combine, object parameter1)
        {
            string text = string.Empty;
            if (!LocalizeWithArguments(CurrentLanguage, ref text, identifier, combine, parameter1, null, null, null, null))
            {
                return string.Empty;
            }
            return text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifier(int identifier, bool combine, object parameter1, object parameter2)
        {
            string text = string.Empty;
            if (!LocalizeWithArguments(CurrentLanguage, ref text, identifier, combine, parameter1, parameter2, null, null, null))
            {
                return string.Empty;
            }
            return text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifier(int identifier, bool combine, object parameter1, object parameter2, object parameter3)
        {
            string text = string.Empty;
            if (!LocalizeWithArguments(CurrentLanguage, ref text, identifier, combine, parameter1, parameter2, parameter3, null, null))
            {
                return string.Empty;
            }
            return text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifier(int identifier, bool combine, object parameter1, object parameter2, object parameter3, object parameter4)
        {
            string text = string.Empty;
            if (!LocalizeWithArguments(CurrentLanguage, ref text, identifier, combine, parameter1, parameter2, parameter3, parameter4, null))
            {
                return string.Empty;
            }
            return text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string LocalizeIdentifier(int identifier, bool combine, object parameter1, object parameter2, object parameter3, object parameter4, object parameter5)
        {
            string text = string.Empty;
            if (!LocalizeWithArguments(CurrentLanguage, ref text, identifier, combine, parameter1, parameter2, parameter3, parameter4, parameter5))
            {
                return string.Empty;
            }
            return text;
        }
        /// <summary>
        /// Shared path for the fixed-argument overloads; returns true only for non-blank text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LocalizeWithArguments(string language, ref string text, int identifier, bool combine, object parameter1, object parameter2, object parameter3, object parameter4, object parameter5)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                throw new ArgumentNullException(StringStore.GetString(11228));
            }
            if (!IsSupportedLanguage(language))
            {
                throw new ArgumentException(StringStore.GetString(221912) + language);
            }
            // The array always has five entries; one argument x is sent as {x, null, null, null,
            // null}.
            text = LanguageManager.Instance().Localize(identifier, language, combine, new object[] { parameter1, parameter2, parameter3, parameter4, parameter5 });
            return !string.IsNullOrWhiteSpace(text);
        }
        /// <summary>
        /// Null or empty gives false without a lookup; otherwise the catalog is queried with an
        /// uppercased copy, so en-us and EN-US are treated alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSupportedLanguage(string language)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(language))
            {
                language = language.ToUpper();
                result = LanguageCatalog.Find(language) != null;
            }
            return result;
        }
        /// <summary>
        /// Tries the uppercased code, then a candidate made from its first two characters, a stored
        /// string and the same two characters again, and finally a stored fallback that is returned
        /// without a catalog check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string NormalizeLanguage(string language)
        {
            language = language.ToUpper();
            if (IsSupportedLanguage(language))
            {
                return language;
            }
            // A length above one guarantees Substring(0, 2) has two characters to take; one-letter
            // or empty codes go straight to the fallback.
            if (language.Length > 1)
            {
                // For PT-BR the candidate starts and ends with PT; everything after the first two
                // characters is dropped.
                string text = language.Substring(0, 2) + StringStore.GetString(9596) + language.Substring(0, 2);
                if (IsSupportedLanguage(text))
                {
                    return text;
                }
            }
            return StringStore.GetString(4800);
        }
    }
}
