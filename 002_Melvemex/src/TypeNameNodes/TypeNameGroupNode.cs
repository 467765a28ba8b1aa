using System.Collections.Generic;

namespace TypeNameNodes
{
    /// <summary>
    /// A bracketed group of a parsed type name; its children are the text runs and nested groups
    /// between its brackets, in order.
    /// </summary>
    public class TypeNameGroupNode : TypeNameNode
    {
        private readonly List<TypeNameNode> children;

        public TypeNameGroupNode(string text, List<TypeNameNode> children)
            : base(text)
        {
            this.children = children;
        }

        /// <summary>The child nodes.</summary>
        public List<TypeNameNode> GetChildren()
        {
            return children;
        }
    }
}
