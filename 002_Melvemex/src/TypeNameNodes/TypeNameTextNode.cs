using System;
using System.Collections.Generic;

namespace TypeNameNodes
{
    /// <summary>
    /// A run of text between the groups of a parsed type name.
    /// </summary>
    public class TypeNameTextNode : TypeNameNode
    {
        private List<string> parts;

        public TypeNameTextNode(string text)
            : base(text)
        {
        }

        /// <summary>
        /// The text split at the separator that joins a type name to its assembly name and the assembly
        /// name to its details; empty pieces are kept, so a run that starts with the separator has an
        /// empty first part. Split once and cached.
        /// </summary>
        public List<string> GetParts()
        {
            if (parts == null)
            {
                parts = new List<string>(Text.Split(new[] { MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(29810) }, StringSplitOptions.None));
            }
            return parts;
        }
    }
}
