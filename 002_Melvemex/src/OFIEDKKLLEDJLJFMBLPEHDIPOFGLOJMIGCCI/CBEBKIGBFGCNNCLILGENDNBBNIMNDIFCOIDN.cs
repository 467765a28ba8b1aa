using System.Collections.Generic;

namespace OFIEDKKLLEDJLJFMBLPEHDIPOFGLOJMIGCCI
{
    /// <summary>
    /// A bracketed group of a parsed type name; its children are the text runs and nested groups
    /// between its brackets, in order.
    /// </summary>
    public class CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN : EOAEANJDOIMDBIBAIDAIIAHAMOFGCDEFCJLI
    {
        private readonly List<EOAEANJDOIMDBIBAIDAIIAHAMOFGCDEFCJLI> children;

        public CBEBKIGBFGCNNCLILGENDNBBNIMNDIFCOIDN(string text, List<EOAEANJDOIMDBIBAIDAIIAHAMOFGCDEFCJLI> children)
            : base(text)
        {
            this.children = children;
        }

        /// <summary>The child nodes.</summary>
        public List<EOAEANJDOIMDBIBAIDAIIAHAMOFGCDEFCJLI> OACKOJCOPBDFFINDMGLODIAODHBIPNGCHICK()
        {
            return children;
        }
    }
}
