using System;
using System.Collections.Generic;

namespace SettingsAccess.Settings
{
    /// <summary>
    /// Named settings values; a name is set through the indexer.
    /// </summary>
    public sealed class SettingsCollection : Dictionary<string, object>
    {
    }

    /// <summary>
    /// Default value of a settings entry that has not been given one.
    /// </summary>
    public static class SettingsDefaults
    {
        public static object GetDefaultValue()
        {
            return null;
        }
    }

    /// <summary>
    /// The application's settings values, by name.
    /// </summary>
    public sealed class SettingsStore : Dictionary<string, object>
    {
    }

    /// <summary>
    /// Gives access to one settings store; it keeps no copy, so it sees every change made to the
    /// store.
    /// </summary>
    public sealed class SettingsProvider
    {
        private readonly SettingsStore _store;

        public SettingsProvider(SettingsStore store)
        {
            if (store == null)
            {
                throw new ArgumentNullException(nameof(store));
            }
            _store = store;
        }
    }
}
