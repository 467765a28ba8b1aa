// Plain stand-in for the Revit API (Revit can't be had here): ElementSet, which holds the elements
// inserted into it.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ElementSet : IEnumerable
    {
        private readonly List<Element> items = new List<Element>();

        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;

        public bool Insert(Element item)
        {
            if (items.Contains(item))
            {
                return false;
            }
            items.Add(item);
            return true;
        }

        public bool Contains(Element item) => items.Contains(item);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>A set of categories (as for a parameter binding); holds the categories inserted.</summary>
    public class CategorySet : IEnumerable
    {
        private readonly List<Category> items = new List<Category>();

        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;

        public bool Insert(Category item)
        {
            if (items.Contains(item))
            {
                return false;
            }
            items.Add(item);
            return true;
        }

        public bool Contains(Category item) => items.Contains(item);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
