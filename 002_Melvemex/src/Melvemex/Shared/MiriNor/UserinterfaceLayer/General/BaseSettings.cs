using System;
using System.IO;
using System.Linq;

namespace Melvemex.Shared.MiriNor.UserinterfaceLayer.General
{
    /// <summary>
    /// A group of the user's settings, read from the group's file in the application data
    /// ("name=value" lines); a setting that is missing or unreadable gives the default.
    /// </summary>
    public class BaseSettings
    {
        private readonly long groupId;

        public BaseSettings(long groupId)
        {
            this.groupId = groupId;
        }

        protected virtual string GetKey(string name) => name;

        public bool GetSettingBoolean(string name, bool defaultValue)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melvemex", "Settings", groupId + ".settings");
            string prefix = GetKey(name) + "=";
            string line = File.Exists(path) ? File.ReadLines(path).LastOrDefault(l => l.StartsWith(prefix, StringComparison.Ordinal)) : null;
            return line != null && bool.TryParse(line.Substring(prefix.Length), out bool value) ? value : defaultValue;
        }
    }

    /// <summary>The settings of a group that are kept for one file.</summary>
    public class BaseFileSettings : BaseSettings
    {
        public BaseFileSettings(long groupId) : base(groupId) { }

        public string FileID { get; set; }

        protected override string GetKey(string name) => FileID + "|" + name;
    }
}
