using System;

namespace Melvemex.Autorouting.TL
{
    /// <summary>
    /// Stores the parameters assigned to a Revit family type.
    /// </summary>
    [Serializable]
    public class TLOTypeContent
    {
        /// <summary>
        /// This holds the Revit type name as given; it is not checked for null, empty text, or
        /// uniqueness.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string typeName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private TLOParametersContent content;

        /// <summary>
        /// Gets the Revit type name of the corresponding type content.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public string TypeName
        {
            get
            {
                return this.typeName;
            }

            private set
            {
                this.typeName = value;
            }
        }

        /// <summary>
        /// Gets the content stored in the corresponding type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Include)]
        public TLOParametersContent Content
        {
            get
            {
                return this.content;
            }

            private set
            {
                this.content = value;
            }
        }

        /// <summary>
        /// Initializes an instance of the component content for a <see cref="TLOTypeContent"/>.
        /// </summary>
        /// <param name="name">The name of the family construction.</param>
        /// <param name="content">The content of the related family construction.</param>
        public TLOTypeContent(string name, TLOParametersContent content)
        {
            // The constructor parameter is called name but is stored as TypeName, which is the key
            // that appears in the JSON.
            this.TypeName = name;
            // The parameter content is stored by reference, not copied.
            this.Content = content;
        }
    }
}
