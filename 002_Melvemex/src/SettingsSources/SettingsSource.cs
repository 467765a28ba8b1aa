namespace SettingsSources
{
    /// <summary>
    /// A read-only source of keyed settings: the XML file source (XmlSettingsSource, slash-style keys) and
    /// the empty source (EmptyTextSource) derive from it and answer each lookup in their own way.
    /// </summary>
    public abstract class SettingsSource
    {
        /// <summary>The number of children under the key.</summary>
        public abstract int GetChildCount(string key);

        /// <summary>The name of the child at the zero-based index under the key.</summary>
        public abstract string GetChildName(string key, int index);

        /// <summary>The value stored under the key.</summary>
        public abstract string GetString(string key);

        /// <summary>The version of the source's content.</summary>
        public abstract int GetVersion();
    }
}
