using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace PlPlacer.Configuration
{
    /// <summary>
    /// COM contract of SettingsProvider (which exposes no class interface, ClassInterfaceType.None):
    /// typed reads with a default and typed writes of the key/value settings.
    /// </summary>
    [ComVisible(true)]
    public interface ISettingsProvider
    {
        ISettingsProvider GetProvider();

        string GetString(string key, string defaultValue);

        bool GetBool(string key, [MarshalAs(UnmanagedType.U1)] bool defaultValue);

        int GetInt(string key, int defaultValue);

        double GetDouble(string key, double defaultValue);

        StringCollection GetStringCollection(string key, string defaultValue);

        void SetString(string key, string value);

        void SetBool(string key, [MarshalAs(UnmanagedType.U1)] bool value);

        void SetInt(string key, int value);

        void SetDouble(string key, double value);

        void SetStringCollection(string key, StringCollection value);
    }
}
