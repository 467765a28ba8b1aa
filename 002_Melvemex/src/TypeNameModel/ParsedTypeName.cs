using System.Collections.Generic;
using System.Text;

namespace TypeNameModel
{
    /// <summary>
    /// A parsed type name: the name, its generic arguments (themselves type names) and its assembly
    /// part, which is null when the name had none.
    /// </summary>
    public class ParsedTypeName
    {
        private readonly string name;

        private readonly List<ParsedTypeName> genericArguments;

        private readonly ParsedAssemblyName assembly;

        public ParsedTypeName(string name, List<ParsedTypeName> genericArguments, ParsedAssemblyName assembly)
        {
            this.name = name;
            this.genericArguments = genericArguments;
            this.assembly = assembly;
        }

        /// <summary>
        /// Writes the name without its assembly part, and without those of its generic arguments: each
        /// argument is written the same way inside its own group, the arguments are joined by the
        /// argument separator and the whole list is put in one more group, so the result parses back
        /// into the same shape. A name without generic arguments is written as it is.
        /// </summary>
        public string ToStringWithoutAssembly()
        {
            string open = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22204);
            string close = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22210);
            StringBuilder text = new StringBuilder(name);
            if (genericArguments != null && genericArguments.Count > 0)
            {
                text.Append(open);
                for (int i = 0; i < genericArguments.Count; i++)
                {
                    if (i > 0)
                    {
                        text.Append(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22246));
                    }
                    text.Append(open).Append(genericArguments[i].ToStringWithoutAssembly()).Append(close);
                }
                text.Append(close);
            }
            return text.ToString();
        }
    }
}
