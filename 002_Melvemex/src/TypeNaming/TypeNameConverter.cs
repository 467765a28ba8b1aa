/*
 * Rewrites a type name string without assembly information. Convert wraps the name between two
 * fixed strings, parses it with TypeNameParser, converts the root node into a ParsedTypeName and
 * prints that with ToStringWithoutAssembly. Each Convert call parses again; nothing is cached.
 */
namespace TypeNaming
{
    using System;
    using System.Runtime.CompilerServices;
    using TypeNameParsing;
    using TypeNameConversion;

    public class TypeNameConverter
    {
        private string typeName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public string GetTypeName()
        {
            return typeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetTypeName(string value)
        {
            typeName = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeNameConverter(string typeName)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            SetTypeName(typeName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Convert()
        {
            TypeNameParser parser =
                new TypeNameParser(
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22204) + GetTypeName() + 
                    MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22210));
            // If the root is not a group node, GetTypeName returns null and the
            // ToStringWithoutAssembly call below throws NullReferenceException.
            TypeNameNodeConverter nodeConverter = new TypeNameNodeConverter(parser.GetRoot());
            return nodeConverter.GetTypeName().ToStringWithoutAssembly();
        }
    }
}
