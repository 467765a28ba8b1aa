// Plain stand-in for the Revit API (Revit can't be had here): element filters and
// FilteredElementCollector. The collector enumerates the document's elements that pass every
// filter applied to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract class ElementFilter
    {
        protected ElementFilter(bool inverted = false)
        {
            Inverted = inverted;
        }

        public bool Inverted { get; }

        protected abstract bool Matches(Element element);

        public bool PassesFilter(Element element) => Matches(element) != Inverted;

        public bool PassesFilter(Document document, ElementId id) => PassesFilter(document.GetElement(id));
    }

    public abstract class ElementQuickFilter : ElementFilter
    {
        protected ElementQuickFilter(bool inverted) : base(inverted) { }
    }

    public class ElementClassFilter : ElementQuickFilter
    {
        private readonly Type type;

        public ElementClassFilter(Type type) : this(type, false) { }

        public ElementClassFilter(Type type, bool inverted) : base(inverted)
        {
            this.type = type;
        }

        protected override bool Matches(Element element) => type.IsInstanceOfType(element);
    }

    public class ElementCategoryFilter : ElementQuickFilter
    {
        private readonly int categoryId;

        public ElementCategoryFilter(BuiltInCategory category) : this(category, false) { }
        public ElementCategoryFilter(BuiltInCategory category, bool inverted) : base(inverted) { categoryId = (int)category; }
        public ElementCategoryFilter(ElementId categoryId) : this(categoryId, false) { }
        public ElementCategoryFilter(ElementId categoryId, bool inverted) : base(inverted) { this.categoryId = categoryId.IntegerValue; }

        protected override bool Matches(Element element) =>
            element.Category != null && element.Category.Id != null && element.Category.Id.IntegerValue == categoryId;
    }

    /// <summary>Passes family instances of the given family symbol.</summary>
    public class FamilyInstanceFilter : ElementFilter
    {
        private readonly ElementId familySymbolId;

        public FamilyInstanceFilter(Document document, ElementId familySymbolId) : base(false)
        {
            this.familySymbolId = familySymbolId;
        }

        protected override bool Matches(Element element) =>
            element is FamilyInstance instance && instance.Symbol != null && familySymbolId.Equals(instance.Symbol.Id);
    }

    public class ElementIsElementTypeFilter : ElementQuickFilter
    {
        public ElementIsElementTypeFilter() : this(false) { }
        public ElementIsElementTypeFilter(bool inverted) : base(inverted) { }

        protected override bool Matches(Element element) => element is ElementType;
    }

    /// <summary>Passes elements whose level is the given level.</summary>
    public class ElementLevelFilter : ElementFilter
    {
        private readonly ElementId levelId;

        public ElementLevelFilter(ElementId levelId) : this(levelId, false) { }

        public ElementLevelFilter(ElementId levelId, bool inverted) : base(inverted)
        {
            this.levelId = levelId;
        }

        protected override bool Matches(Element element) => levelId.Equals(element.LevelId);
    }

    public abstract class ElementLogicalFilter : ElementFilter
    {
        private readonly List<ElementFilter> filters;

        protected ElementLogicalFilter(IEnumerable<ElementFilter> filters) : base(false)
        {
            this.filters = filters.ToList();
        }

        public IList<ElementFilter> GetFilters() => filters.ToList();
    }

    public class LogicalOrFilter : ElementLogicalFilter
    {
        public LogicalOrFilter(IList<ElementFilter> filters) : base(filters) { }
        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2) : base(new[] { filter1, filter2 }) { }

        protected override bool Matches(Element element) => GetFilters().Any(f => f.PassesFilter(element));
    }

    public class LogicalAndFilter : ElementLogicalFilter
    {
        public LogicalAndFilter(IList<ElementFilter> filters) : base(filters) { }
        public LogicalAndFilter(ElementFilter filter1, ElementFilter filter2) : base(new[] { filter1, filter2 }) { }

        protected override bool Matches(Element element) => GetFilters().All(f => f.PassesFilter(element));
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document document;
        private readonly List<ElementFilter> filters = new List<ElementFilter>();

        public FilteredElementCollector(Document document)
        {
            this.document = document;
        }

        /// <summary>Only the elements of the given ids.</summary>
        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds) : this(document)
        {
            filters.Add(new IdSetFilter(elementIds));
        }

        private sealed class IdSetFilter : ElementFilter
        {
            private readonly HashSet<ElementId> ids;

            public IdSetFilter(ICollection<ElementId> ids) : base(false)
            {
                this.ids = new HashSet<ElementId>(ids);
            }

            protected override bool Matches(Element element) => element != null && ids.Contains(element.Id);
        }

        /// <summary>Elements seen in the view: model elements and the view's own view-specific elements.</summary>
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            filters.Add(new OwnerViewFilter(viewId));
        }

        private sealed class OwnerViewFilter : ElementFilter
        {
            private readonly ElementId viewId;

            public OwnerViewFilter(ElementId viewId)
            {
                this.viewId = viewId;
            }

            protected override bool Matches(Element element) =>
                element.OwnerViewId == ElementId.InvalidElementId || element.OwnerViewId == viewId;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            filters.Add(filter);
            return this;
        }

        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));

        /// <summary>Only the elements owned by the view (view-specific elements such as annotations).</summary>
        public FilteredElementCollector OwnedByView(ElementId viewId) => WherePasses(new OwnedByViewFilter(viewId));

        private sealed class OwnedByViewFilter : ElementFilter
        {
            private readonly ElementId viewId;

            public OwnedByViewFilter(ElementId viewId)
            {
                this.viewId = viewId;
            }

            protected override bool Matches(Element element) => element.OwnerViewId == viewId;
        }
        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => WherePasses(new ElementCategoryFilter(categoryId));
        public FilteredElementCollector WhereElementIsElementType() => WherePasses(new ElementIsElementTypeFilter());
        public FilteredElementCollector WhereElementIsNotElementType() => WherePasses(new ElementIsElementTypeFilter(true));

        public IList<Element> ToElements() => this.ToList();

        /// <summary>An iterator over the elements that pass (as collected when it is made).</summary>
        public FilteredElementIterator GetElementIterator() => new FilteredElementIterator(ToElements());
        public ICollection<ElementId> ToElementIds() => this.Select(e => e.Id).ToList();
        public Element FirstElement() => this.FirstOrDefault();
        public ElementId FirstElementId() => FirstElement()?.Id ?? ElementId.InvalidElementId;
        public int GetElementCount() => this.Count();

        public IEnumerator<Element> GetEnumerator() =>
            document.Elements.Where(e => filters.All(f => f.PassesFilter(e))).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class FilteredElementIterator
    {
        private readonly IList<Element> elements;
        private int index = -1;

        internal FilteredElementIterator(IList<Element> elements)
        {
            this.elements = elements;
        }

        public Element Current => index >= 0 && index < elements.Count ? elements[index] : null;

        public bool MoveNext() => ++index < elements.Count;

        public void Reset() => index = -1;
    }
}
