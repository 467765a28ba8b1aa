using System;

namespace TextSettings
{
    /// <summary>
    /// The add-in's shared text settings as the translator reaches them. Only the check the
    /// translator runs on the text it is given is here (the members the startup, the web client
    /// and the transition replacer call come with those files).
    /// </summary>
    public static class SharedSettings
    {
        /// <summary>
        /// Refuses a missing text (null) before any lookup is made with it; an empty text passes.
        /// </summary>
        public static void EnsureNotNull(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
        }

        /// <summary>The version of the Revit the add-in runs in, as the startup gives it.</summary>
        private static string hostVersion;

        /// <summary>Keeps the running Revit's version (the startup calls this once, before any command).</summary>
        public static void SetHostVersion(string revitVersion)
        {
            EnsureNotNull(revitVersion);
            hostVersion = revitVersion;
        }

        /// <summary>The culture numbers are written in when they become names or descriptions.</summary>
        public static IFormatProvider GetNumberFormat()
        {
            return System.Globalization.CultureInfo.InvariantCulture;
        }

        /// <summary>The shared JSON settings the web API client reads its answers with (those its constructor set).</summary>
        public static Newtonsoft.Json.JsonSerializerSettings GetJsonSettings() => Newtonsoft.Json.JsonConvert.DefaultSettings?.Invoke() ?? new Newtonsoft.Json.JsonSerializerSettings();
    }
}
