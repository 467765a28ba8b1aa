// Plain stand-in for the Revit API (Revit can't be had here): pipe types, pipe segments and pipe
// schedule types (with the MEP curve type and routing preferences they build on).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum RoutingPreferenceRuleGroupType
    {
        Undefined = -1,
        Segments = 0,
        Elbows = 1,
        Junctions = 2,
        Crosses = 3,
        Transitions = 4,
        Unions = 5,
        MechanicalJoints = 6,
        TransitionsRectangularToRound = 7,
        TransitionsRectangularToOval = 8,
        TransitionsOvalToRound = 9,
        CapsAndPlugs = 10
    }

    public enum PreferredJunctionType
    {
        Tee = 0,
        Tap = 1
    }

    public class RoutingPreferenceRule
    {
        private readonly List<object> criteria = new List<object>();

        public RoutingPreferenceRule(ElementId partId, string description)
        {
            MEPPartId = partId;
            Description = description;
        }

        public ElementId MEPPartId { get; }
        public string Description { get; }
        public int NumberOfCriteria => criteria.Count;

        public void AddCriterion(object criterion) => criteria.Add(criterion);

        public RoutingCriterionBase GetCriterion(int index) => (RoutingCriterionBase)criteria[index];
    }

    public abstract class RoutingCriterionBase
    {
    }

    /// <summary>A size range a routing rule applies to (feet).</summary>
    public class PrimarySizeCriterion : RoutingCriterionBase
    {
        public PrimarySizeCriterion(double minimumSize, double maximumSize)
        {
            MinimumSize = minimumSize;
            MaximumSize = maximumSize;
        }

        public double MinimumSize { get; set; }
        public double MaximumSize { get; set; }

        /// <summary>Every size: from 0 to the largest value.</summary>
        public static PrimarySizeCriterion All() => new PrimarySizeCriterion(0.0, double.MaxValue);
    }

    public class RoutingPreferenceManager
    {
        private readonly Dictionary<RoutingPreferenceRuleGroupType, List<RoutingPreferenceRule>> groups =
            new Dictionary<RoutingPreferenceRuleGroupType, List<RoutingPreferenceRule>>();

        public PreferredJunctionType PreferredJunctionType { get; set; }

        private List<RoutingPreferenceRule> Group(RoutingPreferenceRuleGroupType groupType)
        {
            if (!groups.TryGetValue(groupType, out var rules))
            {
                groups[groupType] = rules = new List<RoutingPreferenceRule>();
            }
            return rules;
        }

        public int GetNumberOfRules(RoutingPreferenceRuleGroupType groupType) => Group(groupType).Count;

        public RoutingPreferenceRule GetRule(RoutingPreferenceRuleGroupType groupType, int index) => Group(groupType)[index];

        public void AddRule(RoutingPreferenceRuleGroupType groupType, RoutingPreferenceRule rule) => Group(groupType).Add(rule);

        public void AddRule(RoutingPreferenceRuleGroupType groupType, RoutingPreferenceRule rule, int index) => Group(groupType).Insert(index, rule);

        public void RemoveRule(RoutingPreferenceRuleGroupType groupType, int index) => Group(groupType).RemoveAt(index);
    }

    public class MEPCurveType : ElementType
    {
        public MEPCurveType() { }
        public MEPCurveType(Document document) : base(document) { }

        public RoutingPreferenceManager RoutingPreferenceManager { get; } = new RoutingPreferenceManager();
    }

    public class Segment : Element
    {
        public Segment() { }
        public Segment(Document document) : base(document) { }

        public double Roughness { get; set; }
        public ICollection<MEPSize> GetSizes() => Sizes;

        internal List<MEPSize> Sizes { get; } = new List<MEPSize>();
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public class PipeType : MEPCurveType
    {
        public PipeType() { }
        public PipeType(Document document) : base(document) { }

        public override ElementType Duplicate(string name) => new PipeType(Document) { Name = name };
    }

    /// <summary>A type of flexible pipe.</summary>
    public class FlexPipeType : MEPCurveType
    {
    }

    public class PipeScheduleType : ElementType
    {
        public PipeScheduleType() { }
        public PipeScheduleType(Document document) : base(document) { }

        public override ElementType Duplicate(string name) => new PipeScheduleType(Document) { Name = name };
    }

    public class PipeSegment : Segment
    {
        public PipeSegment() { }
        public PipeSegment(Document document) : base(document) { }

        public ElementId MaterialId { get; private set; }
        public ElementId ScheduleTypeId { get; private set; }

        public static PipeSegment Create(Document document, ElementId materialId, ElementId scheduleTypeId, IList<MEPSize> sizes)
        {
            var segment = new PipeSegment(document) { MaterialId = materialId, ScheduleTypeId = scheduleTypeId };
            segment.Sizes.AddRange(sizes);
            return segment;
        }
    }
}
