namespace RevitModelTools
{
    /// <summary>
    /// What a family parameter definition is identified by: its name. Without a name it
    /// identifies nothing.
    /// </summary>
    public class ParameterIdentification
    {
        public ParameterIdentification(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>True when the parameter is identified by a name.</summary>
        public bool HasName() => !string.IsNullOrEmpty(Name);

        /// <summary>True when the identification identifies nothing.</summary>
        public bool IsEmpty() => string.IsNullOrEmpty(Name);
    }
}
