// Stand-in for Prism 6 (not served): a single-active-view region, as Prism makes for a ContentControl,
// written from the setup wizard's needs. It keeps its views as plain objects; the host control is told
// of the active view through ActiveViewChanged.
using System;
using System.Collections.Generic;

namespace Prism.Regions
{
    public class Region
    {
        readonly List<object> _views = new List<object>();

        public Region(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IReadOnlyList<object> Views { get { return _views; } }

        public object ActiveView { get; private set; }

        /// <summary>Raised with the newly active view; the ContentControl shows it.</summary>
        public event Action<object> ActiveViewChanged;

        /// <summary>Adds the view; the first view added to an empty region becomes active.</summary>
        public void Add(object view)
        {
            _views.Add(view);
            if (ActiveView == null) Activate(view);
        }

        /// <summary>Makes the view the only active one. The view it replaces is removed from the region
        /// when it or its view model is an IRegionMemberLifetime with KeepAlive false.</summary>
        public void Activate(object view)
        {
            if (!_views.Contains(view)) throw new ArgumentException("The view is not in region " + Name + ".", nameof(view));
            if (ReferenceEquals(ActiveView, view)) return;
            object previous = ActiveView;
            ActiveView = view;
            if (previous != null && !KeepAlive(previous)) _views.Remove(previous);
            ActiveViewChanged?.Invoke(view);
        }

        static bool KeepAlive(object view)
        {
            foreach (object item in new[] { view, ViewModelOf(view) })
            {
                var lifetime = item as IRegionMemberLifetime;
                if (lifetime != null && !lifetime.KeepAlive) return false;
            }
            return true;
        }

        /// <summary>The view's DataContext (read by reflection so that plain objects can be views).</summary>
        internal static object ViewModelOf(object view)
        {
            var dataContext = view.GetType().GetProperty("DataContext");
            return dataContext == null ? null : dataContext.GetValue(view);
        }
    }
}
