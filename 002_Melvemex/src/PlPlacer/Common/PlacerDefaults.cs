/*
 * Holds the fixed lookup data the placer code checks input against: accepted country codes,
 * standards and systems, a map from culture keys to country codes, one shared JSON serializer
 * configuration and a number culture with its own decimal separator. Every field is static and
 * built once by the type initializer, so a repeated key in the dictionary initializer would make
 * that initializer throw and leave the whole class unusable. The three Validate methods each
 * normalise their input differently before the lookup, and they throw instead of returning a
 * result, so a normal return means the value was accepted. The lists are exposed as mutable
 * collections, so any change made through them is seen by every later validation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using JsonTypeBinder = SerializationBinding.CustomSerializationBinder;
using CustomSerializationBinding = Melvemex.CustomSerializationBinding;
using ExceptionManagement;
using MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Melvemex;

namespace PlPlacer.Common
{
    public static class PlacerDefaults
    {
        /// <summary>
        /// Accepted country codes. ValidateCountryCode upper-cases and trims the input and then
        /// uses a plain Contains, so an entry here only matches if it is stored upper-case with no
        /// surrounding spaces. CountryCodesByCulture reuses the same lookups as these eight
        /// entries, and each of them appears there at least once.
        /// </summary>
        public static readonly IList<string> CountryCodes = new List<string>
        {
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27324),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27338),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27366),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27380),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(68702),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(68736),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81620)
        };

        /// <summary>
        /// Accepted standards. ValidateStandard only trims the input and compares it
        /// case-sensitively, so an entry matches only input with exactly the same letter case.
        /// </summary>
        public static readonly IList<string> Standards = new List<string>
        {
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81634),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81646),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81658)
        };

        /// <summary>
        /// Accepted systems. Unlike the other two lists, these are matched with an ordinal
        /// comparison that ignores case, after trimming.
        /// </summary>
        public static readonly IList<string> Systems = new List<string>
        {
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(43172),
            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81670)
        };

        /// <summary>
        /// A single settings instance handed out by GetSerializerSettings, so a change one caller
        /// makes to it affects every later serialization. Property names are written camel-cased, a
        /// type name is written only where the runtime type differs from the declared type (Auto),
        /// and each object gets an id so repeated references are written as references instead of
        /// copies. Data written this way needs matching settings to be read back.
        /// </summary>
        private static readonly JsonSerializerSettings SerializerSettings =
            new JsonSerializerSettings
            {
                Formatting = Formatting.None,
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                TypeNameHandling = TypeNameHandling.Auto,
                TypeNameAssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Full,
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                Binder = new JsonTypeBinder(CustomSerializationBinding.BindToNameFormat
                    .WithoutAssembly)
            };

        /// <summary>
        /// Maps a culture key to its country codes, with 17 keys in all. Most keys map to one code,
        /// several keys share the same code, and one key maps to two codes in a fixed order. Keys
        /// use the default case-sensitive comparer.
        /// </summary>
        public static readonly Dictionary<string, List<string>> CountryCodesByCulture =
            new Dictionary<string, List<string>>
            {
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81678),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27324)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81686),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27338)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(67878),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81694),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27366)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81702),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81710),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27366),
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27324)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(14246),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(27380)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81718),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(68702)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81726),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81620)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81734),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81742),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81750),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81758),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81766),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81774),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81782),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(4800)
                    }
                },
                {
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81790),
                    new List<string>
                    {
                        OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(68736)
                    }
                }
            };

        /// <summary>
        /// Builds a new writable CultureInfo on every read, based on the invariant culture with
        /// only the decimal separator replaced. Callers can change their copy without affecting one
        /// another, at the cost of one allocation per read. DiameterParser uses it for all of its
        /// number parsing.
        /// </summary>
        public static CultureInfo NumberCulture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new CultureInfo(CultureInfo.InvariantCulture.Name)
                {
                    NumberFormat =
                    {
                        NumberDecimalSeparator =
                            OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(44466)
                    }
                };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JsonSerializerSettings GetSerializerSettings()
        {
            // Returns the shared field itself, not a copy.
            return SerializerSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ValidateCountryCode(string countryCode)
        {
            // Null and empty input both raise ArgumentNullException. Whitespace-only input passes
            // this check, trims to an empty string, and then fails the lookup with
            // ArgumentOutOfRangeException instead.
            if (string.IsNullOrEmpty(countryCode))
            {
                throw new ArgumentNullException(
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81798));
            }

            // ToUpper uses the current culture. The normalised value is only used for the lookup
            // and is not passed back to the caller.
            countryCode = countryCode.ToUpper().Trim();
            if (!CountryCodes.Contains(countryCode))
            {
                throw new ArgumentOutOfRangeException(
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81798));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ValidateStandard(string standard)
        {
            if (string.IsNullOrEmpty(standard))
            {
                throw new ArgumentNullException(
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81826));
            }

            // Only trimming is applied here, so letter case must already match the list.
            standard = standard.Trim();
            if (!Standards.Contains(standard))
            {
                // An unknown value raises UnknownStandardException carrying the trimmed text, not
                // an argument exception like the other two validators.
                throw new UnknownStandardException(standard);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ValidateSystem(string input)
        {
            var system = input;
            if (string.IsNullOrEmpty(system))
            {
                throw new ArgumentNullException(
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81860));
            }

            system = system.Trim();
            // All over a negated Equals is true only when no entry matches. For example, " x "
            // trims to "x" and passes if any entry equals "x" ignoring case.
            if (Systems.All(s => !s.Equals(system, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentOutOfRangeException(
                    OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(81860));
            }
        }
    }
}
