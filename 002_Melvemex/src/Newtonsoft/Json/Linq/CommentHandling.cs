namespace Newtonsoft.Json.Linq
{
    /// <summary>
    /// Specifies how comments are loaded when using a <see cref="JTokenReader"/>.
    /// </summary>
    public enum CommentHandling
    {
        /// <summary>
        /// Comments are ignored and not loaded into the <see cref="JToken"/> hierarchy.
        /// </summary>
        Ignore = 0,

        /// <summary>
        /// Comments are loaded as <see cref="JValue"/> objects that that have a <see cref="JTokenType"/> of <see cref="JTokenType.Comment"/>.
        /// </summary>
        Load = 1
    }
}
