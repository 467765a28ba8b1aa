// Plain stand-in for the Revit API (Revit can't be had here): parameter filters. A provider reads
// the parameter with the given id from an element, a rule compares it with a value, and the
// element parameter filter passes elements whose parameter satisfies the rule.
namespace Autodesk.Revit.DB
{
    public class ParameterValueProvider
    {
        public ParameterValueProvider(ElementId parameter)
        {
            Parameter = parameter;
        }

        public ElementId Parameter { get; }

        internal Parameter GetParameter(Element element) => element.get_Parameter((BuiltInParameter)Parameter.IntegerValue);
    }

    public abstract class FilterNumericRuleEvaluator
    {
        internal abstract bool Evaluate(int value, int ruleValue);
    }

    public class FilterNumericEquals : FilterNumericRuleEvaluator
    {
        internal override bool Evaluate(int value, int ruleValue) => value == ruleValue;
    }

    public abstract class FilterRule
    {
        internal abstract bool ElementPasses(Element element);
    }

    public class FilterElementIdRule : FilterRule
    {
        private readonly ParameterValueProvider valueProvider;
        private readonly FilterNumericRuleEvaluator evaluator;
        private readonly ElementId ruleValue;

        public FilterElementIdRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, ElementId ruleValue)
        {
            this.valueProvider = valueProvider;
            this.evaluator = evaluator;
            this.ruleValue = ruleValue;
        }

        /// <summary>An element without the parameter, or whose parameter holds no id, fails the rule.</summary>
        internal override bool ElementPasses(Element element)
        {
            Parameter parameter = valueProvider.GetParameter(element);
            return parameter != null && parameter.StorageType == StorageType.ElementId && parameter.HasValue &&
                   evaluator.Evaluate(parameter.AsElementId().IntegerValue, ruleValue.IntegerValue);
        }
    }

    public class ElementParameterFilter : ElementFilter
    {
        private readonly FilterRule rule;

        public ElementParameterFilter(FilterRule rule) : this(rule, false) { }

        public ElementParameterFilter(FilterRule rule, bool inverted) : base(inverted)
        {
            this.rule = rule;
        }

        protected override bool Matches(Element element) => rule.ElementPasses(element);
    }
}
