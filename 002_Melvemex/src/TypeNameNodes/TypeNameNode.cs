namespace TypeNameNodes
{
    /// <summary>
    /// A node of a parsed type name: either a bracketed group or a run of text between groups.
    /// </summary>
    public abstract class TypeNameNode
    {
        protected TypeNameNode(string text)
        {
            Text = text;
        }

        /// <summary>The node's text as it stood in the parsed string (a group's includes its brackets).</summary>
        public string Text { get; }

        public override string ToString()
        {
            return Text;
        }
    }
}
