using System;
using System.IO;

namespace AnalyticsTracking
{
    /// <summary>Base of the analytics trackers: the id the events of this user are sent under.</summary>
    public abstract class AnalyticsTrackerBase
    {
        protected static class AnalyticsIdentity
        {
            /// <summary>A random id made on first use and kept in the user's application data, so it stays the same across sessions.</summary>
            public static Guid GetClientId()
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melvemex", "AnalyticsClientId");
                if (File.Exists(path) && Guid.TryParse(File.ReadAllText(path), out Guid id))
                {
                    return id;
                }
                id = Guid.NewGuid();
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, id.ToString());
                return id;
            }
        }
    }
}
