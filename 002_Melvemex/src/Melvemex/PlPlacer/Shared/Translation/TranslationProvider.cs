using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TextServices;

namespace Melvemex.PlPlacer.Shared.Translation {
    /// <summary>
    /// Provides translated texts by language key.
    /// </summary>
    public class TranslationProvider : ITextTranslator, Melvemex.UIPlPlacer.Client.BL.Translations.ITranslator, Melvemex.UIPlPlacer.Shared.DL.ILanguageResourceService {
        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Translate(string key, string fallbackValue) {
            // A whitespace-only key is rejected the same way as null, so callers get
            // ArgumentNullException for both.
            if (string.IsNullOrWhiteSpace(key)) {
                throw new ArgumentNullException(nameof(key));
            }
            // This runs before the lookup, so whatever it enforces on the fallback applies even
            // when a translation exists.
            TextSettings.SharedSettings.EnsureNotNull(fallbackValue);
            // Only the first ampersand is removed, so a text with two keeps the second one.
            return RemoveAmpersand(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.GetTextByKey(fallbackValue, key));
        }

        /// <inheritdoc/>
        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Translate(int languageKey, string fallbackValue) {
            // Keys must be positive; zero and negative values are refused before any lookup.
            if (languageKey <= 0) {
                throw new ArgumentOutOfRangeException(nameof(languageKey));
            }
            TextSettings.SharedSettings.EnsureNotNull(fallbackValue);
            return RemoveAmpersand(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(fallbackValue, languageKey));
        }

        /// <inheritdoc/>
        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Translate(int languageKey, string fallbackValue, params object[] parameters) {
            if (languageKey <= 0) {
                throw new ArgumentOutOfRangeException(nameof(languageKey));
            }
            // A null params array is refused; an empty array is passed on unchanged.
            if (parameters is null) {
                throw new ArgumentNullException(nameof(parameters));
            }
            TextSettings.SharedSettings.EnsureNotNull(fallbackValue);
            return RemoveAmpersand(HIDBNBGHBMCFJAFDONAKNDJCEKFEBKNEEIMO.ABMCJMMPKNPIBGONFCKJJELBDJLFCFFOLKAG.FKDELHDIMPFMPBNACNCAHINLBMOLOGIOAGCK(fallbackValue, languageKey, parameters));
        }

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string TranslateEnum(Enum value, string fallbackValue) {
            TextSettings.SharedSettings.EnsureNotNull(fallbackValue);

            // Without a TranslateAttribute on the member, the enum member name is returned and the
            // fallback is ignored.
            string translation = value.ToString();
            Melvemex.PlPlacer.Shared.Attributes.TranslateAttribute attribute = GetAttribute<Melvemex.PlPlacer.Shared.Attributes.TranslateAttribute>(value);
            if (attribute != null) {
                int languageKey = attribute.LanguageKey;
                // The attribute key goes through the same checks, so an attribute left at key 0
                // throws ArgumentOutOfRangeException.
                translation = Translate(languageKey, fallbackValue);
            }
            return translation;
        }
        /// <summary>The text with the given id in the given language, from the language text tables.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(int id, string language) {
            return RemoveAmpersand(Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().LoadStringByLanguageAndCode(language, id));
        }

        /// <summary>The text with the given id in the given language, its placeholders filled with the arguments.</summary>
        public string GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(int id, string language, object[] args) => string.Format(GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(id, language), args);

        /// <summary>A selector's header: the text its property's TranslateAttribute names, in the given language; else the member's name, as TranslateEnum.</summary>
        public string GetEnumDisplayName(Melvemex.PlPlacer.Shared.Enums.SelectableProperty property, string languageCode) {
            Melvemex.PlPlacer.Shared.Attributes.TranslateAttribute attribute = GetAttribute<Melvemex.PlPlacer.Shared.Attributes.TranslateAttribute>(property);
            return attribute == null ? property.ToString() : GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN(attribute.LanguageKey, languageCode);
        }

        #region Helper methods
        /// <summary>
        /// Gets a custom attribute.
        /// </summary>
        /// <typeparam name="TAttribute">The type of the custom attribute.</typeparam>
        /// <param name="value">The value to get the attribute from.</param>
        /// <returns>The attribute, or null if it does not exist.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static TAttribute GetAttribute<TAttribute>(object value) {
            // A combined flags value or an undefined number finds no member and has no attribute.
            object[] @t = value.GetType().GetMember(value.ToString()).FirstOrDefault()?.GetCustomAttributes(typeof(TAttribute), false) ?? new object[0];
            if (@t.Length == 0) {
                return default;
            }
            return (TAttribute)@t[0];
        }

        /// <summary>
        /// Remove ampersand from translation.
        /// </summary>
        /// <param name="translation">translation (as string).</param>
        /// <returns>The translation without its first ampersand.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string RemoveAmpersand(string translation) {
            string returnValue = translation;
            // Null, empty and whitespace-only input are returned as they are.
            if (!string.IsNullOrWhiteSpace(translation)) {
                int ampersandIndex = translation.IndexOf('&');
                if (ampersandIndex > -1) {
                    returnValue = translation.Remove(ampersandIndex, 1);
                }
            }
            return returnValue;
        }
        #endregion Helper methods
    }
}
