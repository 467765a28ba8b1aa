namespace CIJEHMEFEMMIHHJBEFBLGCGGOFODNMGDBLIL
{
    /// <summary>
    /// The host platform as the client layer asks for it (registered under key 1718 by the command
    /// setup CommandServiceInitializer, which builds HostPlatform from the configured platform).
    /// </summary>
    public interface IHostPlatform
    {
        /// <summary>True when the add-in runs inside Revit.</summary>
        bool IsApplicationRevit();
    }

    /// <summary>The platform the command setup was configured for: Revit or not.</summary>
    public class HostPlatform : IHostPlatform
    {
        private readonly bool isRevit;

        public HostPlatform(bool isRevit)
        {
            this.isRevit = isRevit;
        }

        public bool IsApplicationRevit() => isRevit;
    }
}
