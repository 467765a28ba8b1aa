namespace TypeNameModel
{
    /// <summary>
    /// The assembly part of a parsed type name: name, version, culture and public key token, as the
    /// name gave them.
    /// </summary>
    public class ParsedAssemblyName
    {
        private readonly string name;

        private readonly string version;

        private readonly string culture;

        private readonly string publicKeyToken;

        public ParsedAssemblyName(string name, string version, string culture, string publicKeyToken)
        {
            this.name = name;
            this.version = version;
            this.culture = culture;
            this.publicKeyToken = publicKeyToken;
        }
    }
}
