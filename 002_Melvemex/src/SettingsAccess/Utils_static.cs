/*
 * Exposes two process-wide settings holders through static properties, each built once by a static
 * constructor before its first use; private constructors keep either class from being
 * instantiated.
 */
using System.Collections.Concurrent;
using System.Linq.Expressions;
using SysForms = System.Windows.Forms;
using System.Windows;

using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace SettingsAccess
{
    public sealed class GlobalSettings
    {
        private static readonly Settings.SettingsCollection properties;
        public static Settings.SettingsCollection Properties
        {
            get
            {
                return properties;
            }
        }
        private GlobalSettings()
        {
        }
        static GlobalSettings()
        {
            properties = new Settings.SettingsCollection();
            // Seeds the collection with one fixed key mapped to the value from
            // SettingsDefaults.GetDefaultValue.
            Properties["미해석"] = Settings.SettingsDefaults.GetDefaultValue();
        }
    }
    public sealed class ApplicationSettings
    {
        private static readonly Settings.SettingsStore properties;


        private static readonly Settings.SettingsProvider provider;
        public static Settings.SettingsStore Properties
        {
            get
            {
                return properties;
            }
        }

        private ApplicationSettings()
        {
        }

        public static Settings.SettingsProvider GetProvider() {
            return provider;
        }
        static ApplicationSettings() {
            properties = new Settings.SettingsStore();
            // The store must be assigned first, since the provider is built over that same store
            // instance; reversed, it would receive null.
            provider  = new Settings.SettingsProvider(properties);
        }
        }
}
