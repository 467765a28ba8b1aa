using System;
using System.Collections.Generic;
using TypeNameNodes;

namespace TypeNameParsing
{
    /// <summary>
    /// Parses a bracketed type name into a node tree: the text must be one group (it starts with the
    /// opening bracket string and ends with the closing one); inside a group, each top-level bracketed
    /// range becomes a nested group, parsed the same way, and the text between or around the ranges
    /// becomes text nodes, so "a[b]c" gives text "a", group "[b]", text "c".
    /// </summary>
    public class TypeNameParser
    {
        private readonly string text;

        private readonly string open;

        private readonly string close;

        private TypeNameNode root;

        public TypeNameParser(string text)
        {
            this.text = text;
            open = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22204);
            close = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(22210);
        }

        /// <summary>The root group of the text; parsed once and cached.</summary>
        public TypeNameNode GetRoot()
        {
            if (root == null)
            {
                root = ParseGroup(text);
            }
            return root;
        }

        private TypeNameGroupNode ParseGroup(string group)
        {
            // The group text includes its own brackets, so anything too short to hold both, or not
            // bracketed at both ends, is rejected.
            if (group.Length < open.Length + close.Length || !group.StartsWith(open, StringComparison.Ordinal) || !group.EndsWith(close, StringComparison.Ordinal))
            {
                throw new FormatException("Type name group is not bracketed: " + group);
            }
            string inner = group.Substring(open.Length, group.Length - open.Length - close.Length);
            List<TypeNameNode> children = new List<TypeNameNode>();
            int depth = 0;
            int textStart = 0;
            int groupStart = 0;
            int i = 0;
            while (i < inner.Length)
            {
                if (string.CompareOrdinal(inner, i, open, 0, open.Length) == 0)
                {
                    // Only a top-level opening bracket ends the text before it and starts a range;
                    // nested ones stay inside the range for the recursive parse.
                    if (depth == 0)
                    {
                        if (i > textStart)
                        {
                            children.Add(new TypeNameTextNode(inner.Substring(textStart, i - textStart)));
                        }
                        groupStart = i;
                    }
                    depth++;
                    i += open.Length;
                }
                else if (string.CompareOrdinal(inner, i, close, 0, close.Length) == 0)
                {
                    if (depth == 0)
                    {
                        throw new FormatException("Type name has a closing bracket without an opening one: " + group);
                    }
                    depth--;
                    i += close.Length;
                    if (depth == 0)
                    {
                        children.Add(ParseGroup(inner.Substring(groupStart, i - groupStart)));
                        textStart = i;
                    }
                }
                else
                {
                    i++;
                }
            }
            if (depth != 0)
            {
                throw new FormatException("Type name has an opening bracket without a closing one: " + group);
            }
            // Adjacent groups leave no empty text node between them, and none is added at the end.
            if (textStart < inner.Length)
            {
                children.Add(new TypeNameTextNode(inner.Substring(textStart)));
            }
            return new TypeNameGroupNode(group, children);
        }
    }
}
