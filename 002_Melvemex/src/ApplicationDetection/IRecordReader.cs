using System.Collections.Generic;

namespace ApplicationDetection
{
    public interface IRecordReader
    {
        string Name { get; }
        /// <summary>
        /// Column and type lookups both map a string to an int index.
        /// </summary>
        Dictionary<string, int> ColumnIndices { get; }
        bool HasRows { get; }
        Dictionary<string, int> TypeIndices { get; }
        bool HasColumn(string name);
        bool IsNull(string name);
        object GetValue(string name);
        object GetValue();
    }
}
