namespace Newtonsoft.Json.Linq
{
    /// <summary>
    /// Specifies how line information is handled when loading JSON.
    /// </summary>
    public enum LineInfoHandling
    {
        /// <summary>
        /// Line information is ignored.
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// Line information is included.
        /// </summary>
        Load = 1
    }
}
