/*
 * Holds one shared parameter's six values: GUID, name, data type, data category, integer group,
 * and visibility. All fields are readonly and set only in a constructor, so an instance never
 * changes after it is built. SharedParameterFileWriter creates these from parsed rows and reads
 * them back when writing lines. The copy constructor copies each value through the public
 * accessors of another instance.
 */
using System;
using System.Runtime.CompilerServices;

namespace SharedParameters
{
    public class SharedParameterDefinition
    {
        private readonly Guid guid;
        private readonly string name;
        private readonly string dataType;
        private readonly string dataCategory;
        private readonly int group;
        private readonly bool visible;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Guid GetGuid()
        {
            return guid;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
        }

        public string DataType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dataType;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDataCategory()
        {
            return dataCategory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetGroup()
        {
            return group;
        }

        public bool Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return visible;
            }
        }

        /// <summary>
        /// Leaves every field at its default value: an empty Guid, null strings, group 0, and
        /// visible false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SharedParameterDefinition()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }

        /// <summary>
        /// Values are stored exactly as given, with no checks. A null name or data type is kept and
        /// returned later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParameterDefinition(Guid guid, string name, string dataType, string dataCategory, int group, bool visible)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            this.guid = guid;
            this.name = name;
            this.dataType = dataType;
            this.dataCategory = dataCategory;
            this.group = group;
            this.visible = visible;
        }

        /// <summary>
        /// Each field is copied from other through its accessor, so a null other throws
        /// NullReferenceException. Guid, int and bool are value types, and strings are immutable,
        /// so the copy shares nothing that can change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParameterDefinition(SharedParameterDefinition other)
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
            guid = other.GetGuid();
            name = other.Name;
            dataType = other.DataType;
            dataCategory = other.GetDataCategory();
            group = other.GetGroup();
            visible = other.Visible;
        }
    }
}
