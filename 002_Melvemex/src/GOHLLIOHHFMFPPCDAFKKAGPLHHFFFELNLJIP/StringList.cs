/*
 * Lists strings with COM interop attributes: a fixed Guid, no generated class interface, and Item
 * as default member.
 */
namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("5CC4FDA1-D3FA-4981-91E3-405CACC7EB81")]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Reflection.DefaultMember("Item")]
    public class StringList : System.Collections.Generic.List<string>, IStringList
    {
        /// <summary>
        /// Hides List&lt;string&gt;.Sort, so calls made through a List&lt;string&gt; reference
        /// bypass any override.
        /// </summary>
        public virtual void Sort()
        {
            base.Sort();
        }
    }
}
