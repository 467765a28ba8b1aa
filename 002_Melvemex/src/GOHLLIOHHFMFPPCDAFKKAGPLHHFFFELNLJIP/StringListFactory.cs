namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("1956A0FE-F42D-46ff-AB85-F71489C96C20")]
    [ComVisible(true)]
    public class StringListFactory
    {
        /// <summary>
        /// Each call returns a new empty list, so callers never share one.
        /// </summary>
        public IStringList CreateStringList()
        {
            return new StringList();
        }
    }
}
