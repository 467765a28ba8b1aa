namespace HostReleases
{
    /// <summary>
    /// One row of HostVersionInfo's table of known host releases: the release's version text, a second
    /// text (empty in the later rows) and the build key that is looked for inside the host's build text.
    /// </summary>
    public class HostReleaseEntry
    {
        private readonly string secondValue;
        private readonly string buildKey;

        public HostReleaseEntry(string version, string secondValue, string buildKey)
        {
            Version = version;
            this.secondValue = secondValue;
            this.buildKey = buildKey;
        }

        /// <summary>The release's version text.</summary>
        public string Version { get; }

        /// <summary>The row's second text (may be empty).</summary>
        public string GetSecondText() => secondValue;

        /// <summary>The build key matched by containment against the host's build text.</summary>
        public string GetBuildKey() => buildKey;
    }
}

namespace DDNDGPJFDDLPMCOKMBKKIMDOGMJPNJFPMLML
{
    // Named by HostVersionInfo's usings; none of its types is used there.
}
