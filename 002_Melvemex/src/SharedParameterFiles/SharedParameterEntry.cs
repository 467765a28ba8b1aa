using System;

namespace SharedParameterFiles
{
    /// <summary>
    /// One shared parameter as SharedParameterFileWriter reads it from the public static fields of
    /// the source assembly and writes it as a parameter line of a shared-parameter file: GUID, name,
    /// data type, data category (-1 for none), group, visible flag and description.
    /// </summary>
    public class SharedParameterEntry
    {
        private readonly Guid guid;

        private readonly int dataCategory;

        private readonly string group;

        private readonly string description;

        public SharedParameterEntry(Guid guid, string name, string dataType, int dataCategory, string group, int visible, string description)
        {
            this.guid = guid;
            Name = name;
            DataType = dataType;
            this.dataCategory = dataCategory;
            this.group = group;
            Visible = visible;
            this.description = description;
        }

        /// <summary>The untranslated name; the writer translates it for the file.</summary>
        public string Name { get; }

        public string DataType { get; }

        /// <summary>1 when the parameter is shown to the user, 0 when hidden (the file's VISIBLE column).</summary>
        public int Visible { get; }

        public Guid GetGuid()
        {
            return guid;
        }

        /// <summary>The name the writer looks the parameter up by (FindParameter, GetGuid): its Name.</summary>
        public string GetLookupName()
        {
            return Name;
        }

        /// <summary>The untranslated group name; the writer numbers the groups in the file.</summary>
        public string GetGroup()
        {
            return group;
        }

        /// <summary>The data category, or -1 when the parameter has none (the column is then left empty).</summary>
        public int GetDataCategory()
        {
            return dataCategory;
        }

        /// <summary>The description, the last column of the parameter line.</summary>
        public string GetDescription()
        {
            return description;
        }
    }
}
