// Plain stand-in for the Revit API (Revit can't be had here): schedule views, their definition
// (fields and filters) and table data. Objects keep what is set on them.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ViewSchedule : View
    {
        private readonly TableData tableData = new TableData();

        public ViewSchedule() { }
        public ViewSchedule(Document document) : base(document) { }

        public ScheduleDefinition Definition { get; } = new ScheduleDefinition();

        public TableData GetTableData() => tableData;
    }

    public class ScheduleFieldId
    {
        public ScheduleFieldId(int id) { IntegerValue = id; }

        public int IntegerValue { get; }
    }

    public class ScheduleField
    {
        public ScheduleFieldId FieldId { get; }
    }

    public enum ScheduleFilterType
    {
        Equal = 2
    }

    public class ScheduleFilter
    {
        private string stringValue;

        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, string value)
        {
            FieldId = fieldId;
            FilterType = filterType;
            stringValue = value;
        }

        public ScheduleFieldId FieldId { get; }
        public ScheduleFilterType FilterType { get; }

        public string GetStringValue() => stringValue;

        public void SetValue(string value) => stringValue = value;
    }

    /// <summary>The fields (in order) and the filters of a schedule.</summary>
    public class ScheduleDefinition
    {
        private readonly List<ScheduleField> fields = new List<ScheduleField>();
        private readonly List<ScheduleFilter> filters = new List<ScheduleFilter>();

        /// <summary>The field at the given position; out of range throws, as in Revit.</summary>
        public ScheduleField GetField(int index)
        {
            if (index < 0 || index >= fields.Count)
            {
                throw new System.ArgumentOutOfRangeException(nameof(index));
            }
            return fields[index];
        }

        public void AddFilter(ScheduleFilter filter)
        {
            filters.Add(filter);
        }

        public int GetFilterCount() => filters.Count;

        public ScheduleFilter GetFilter(int index) => filters[index];

        public void SetFilter(int index, ScheduleFilter filter) => filters[index] = filter;
    }

    /// <summary>The sections of a view's table (0 is the header), each made on first use.</summary>
    public class TableData
    {
        private readonly Dictionary<int, TableSectionData> sections = new Dictionary<int, TableSectionData>();

        public TableSectionData GetSectionData(int sectionIndex)
        {
            TableSectionData section;
            if (!sections.TryGetValue(sectionIndex, out section))
            {
                section = new TableSectionData();
                sections[sectionIndex] = section;
            }
            return section;
        }
    }

    /// <summary>The cell texts of a table section, kept as set.</summary>
    public class TableSectionData
    {
        private readonly Dictionary<(int, int), string> texts = new Dictionary<(int, int), string>();

        public void SetCellText(int row, int column, string text)
        {
            texts[(row, column)] = text;
        }
    }
}
