/*
 * Turns a tree of type-name nodes into a ParsedTypeName by matching the children of a group node
 * against four fixed shapes. A text leaf gives the name, a trailing text leaf gives assembly
 * parts, and a nested group holds generic arguments. Each argument group is converted by a new
 * converter, so nesting of any depth is handled by recursion. The result is built on the first
 * GetTypeName call and cached.
 */
namespace TypeNameConversion
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using TypeNameModel;
    using TypeNameNodes;

    public class TypeNameNodeConverter
    {
        /// <summary>
        /// The root given at construction; changed only through SetNode.
        /// </summary>
        private TypeNameNode node;

        /// <summary>
        /// Cache for BuildTypeName's result; null until GetTypeName first runs.
        /// </summary>
        private ParsedTypeName typeName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public TypeNameNode GetNode()
        {
            return node;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetNode(TypeNameNode value)
        {
            node = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public ParsedTypeName GetTypeName()
        {
            // If BuildTypeName returns null (root not a group node), the cache stays null and the
            // build runs again on every call.
            if (typeName == null)
            {
                typeName = BuildTypeName();
            }
            return typeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeNameNodeConverter(TypeNameNode node)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            SetNode(node);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ParsedTypeName BuildTypeName()
        {
            ParsedTypeName result = null;
            // A node that is not a group node yields null rather than an exception.
            TypeNameGroupNode groupNode = GetNode() as TypeNameGroupNode;
            if (groupNode != null)
            {
                // Shape one: a single text leaf with one part, a plain name with no assembly; the
                // leaf's whole Text becomes the name and the argument list is empty.
                if (groupNode.GetChildren().Count == 1 && groupNode.GetChildren()[0] is TypeNameTextNode && (groupNode.GetChildren()[0] as TypeNameTextNode).GetParts().Count == 1)
                {
                    TypeNameTextNode leaf = groupNode.GetChildren()[0] as TypeNameTextNode;
                    List<ParsedTypeName> list = new List<ParsedTypeName>();
                    return new ParsedTypeName(leaf.Text, list, null);
                }
                // Shape two: a single text leaf with five parts; part 0 is the name and parts 1 to
                // 4 go to ParsedAssemblyName in that order. A leaf with another part count, such
                // as 2 or 3, matches no shape and reaches the throw below.
                if (groupNode.GetChildren().Count == 1 && groupNode.GetChildren()[0] is TypeNameTextNode && (groupNode.GetChildren()[0] as TypeNameTextNode).GetParts().Count == 5)
                {
                    TypeNameTextNode leaf2 = groupNode.GetChildren()[0] as TypeNameTextNode;
                    List<ParsedTypeName> list2 = new List<ParsedTypeName>();
                    ParsedAssemblyName assembly = new ParsedAssemblyName(leaf2.GetParts()[1], leaf2.GetParts()[2], leaf2.GetParts()[3], leaf2.GetParts()[4]);
                    return new ParsedTypeName(leaf2.GetParts()[0], list2, assembly);
                }
                // Shape three: a name leaf followed by a group of generic arguments, with no
                // assembly; the leaf's whole Text is the name.
                if (groupNode.GetChildren().Count == 2 && groupNode.GetChildren()[0] is TypeNameTextNode && groupNode.GetChildren()[1] is TypeNameGroupNode)
                {
                    TypeNameTextNode leaf3 = groupNode.GetChildren()[0] as TypeNameTextNode;
                    TypeNameGroupNode argumentsNode = groupNode.GetChildren()[1] as TypeNameGroupNode;
                    List<ParsedTypeName> list3 = BuildGenericArguments(argumentsNode);
                    return new ParsedTypeName(leaf3.Text, list3, null);
                }
                // Shape four: name, arguments, then an assembly leaf; only part 0 of the name leaf
                // is used, and the assembly leaf is read at indexes 1 to 4, so it needs at least
                // five parts or the indexing throws.
                if (groupNode.GetChildren().Count == 3 && groupNode.GetChildren()[0] is TypeNameTextNode && groupNode.GetChildren()[1] is TypeNameGroupNode && groupNode.GetChildren()[2] is TypeNameTextNode)
                {
                    TypeNameTextNode nameLeaf = groupNode.GetChildren()[0] as TypeNameTextNode;
                    TypeNameGroupNode argumentsNode2 = groupNode.GetChildren()[1] as TypeNameGroupNode;
                    TypeNameTextNode assemblyLeaf = groupNode.GetChildren()[2] as TypeNameTextNode;
                    List<ParsedTypeName> list4 = BuildGenericArguments(argumentsNode2);
                    ParsedAssemblyName assembly2 = new ParsedAssemblyName(assemblyLeaf.GetParts()[1], assemblyLeaf.GetParts()[2], assemblyLeaf.GetParts()[3], assemblyLeaf.GetParts()[4]);
                    return new ParsedTypeName(nameLeaf.GetParts()[0], list4, assembly2);
                }
                // Any other child layout throws, with the group's string form placed between two
                // fetched message strings.
                throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227486) + groupNode + MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22224));
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<ParsedTypeName> BuildGenericArguments(TypeNameGroupNode argumentsNode)
        {
            List<ParsedTypeName> list = new List<ParsedTypeName>();
            // Children alternate argument and separator, so stepping by 2 visits the arguments at
            // 0, 2, 4 and so on. For [A, sep, B]: at i=0 child 1 is checked as a separator; at i=2
            // there is no following child, so no check is made.
            for (int i = 0; i < argumentsNode.GetChildren().Count; i += 2)
            {
                TypeNameGroupNode argumentNode = argumentsNode.GetChildren()[i] as TypeNameGroupNode;
                // Every even-index child must be a group node; a text node there throws
                // ArgumentNullException.
                if (argumentNode == null)
                {
                    throw new ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227530), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227598));
                }
                ParsedTypeName item;
                if (i + 1 < argumentsNode.GetChildren().Count)
                {
                    TypeNameTextNode separator = argumentsNode.GetChildren()[i + 1] as TypeNameTextNode;
                    // A separator must be a text node whose Text equals one fixed fetched string;
                    // anything else throws.
                    if (separator == null || !string.Equals(separator.Text, MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22246)))
                    {
                        throw new Exception(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(227644));
                    }
                }
                // Each argument group gets its own converter, so its generic arguments are built
                // the same way, however deep.
                item = new TypeNameNodeConverter(argumentNode).GetTypeName();
                list.Add(item);
            }
            return list;
        }
    }
}
