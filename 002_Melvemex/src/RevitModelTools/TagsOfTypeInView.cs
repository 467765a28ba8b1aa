using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace RevitModelTools
{
	public class TagsOfTypeInView : ElementTagIndex
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TagsOfTypeInView(Document document, View view, ElementId tagTypeId)
		{
			// Limited to independent tags visible in the given view.
			FilteredElementCollector tagCollector = new FilteredElementCollector(document, view.Id).OfClass(typeof(IndependentTag));
			// Reads the element type id through a built-in parameter id, so the rule below
			// compares each tag's type with tagTypeId.
			ParameterValueProvider typeIdProvider = new ParameterValueProvider(new ElementId(-1002050));
			FilterNumericRuleEvaluator evaluator = new FilterNumericEquals();
			ElementParameterFilter typeFilter = new ElementParameterFilter(new FilterElementIdRule(typeIdProvider, evaluator, tagTypeId));
			FilteredElementCollector filteredElementCollector = tagCollector.WherePasses(typeFilter);
			Build(filteredElementCollector, new ElementTagIndex.IndependentTagHostResolver());
		}
	}
}
