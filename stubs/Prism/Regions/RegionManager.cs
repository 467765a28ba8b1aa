// Stand-in for Prism 6 (not served): region manager, written from the setup wizard's callers
// (RegisterViewWithRegion before the region exists, RequestNavigate by view type name, the RegionName
// attached property on the shell's ContentControl). Views are built through the current service locator.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
        void RequestNavigate(string regionName, string source);
    }

    public class RegionManager : IRegionManager
    {
        readonly Dictionary<string, Region> _regions = new Dictionary<string, Region>();
        readonly Dictionary<string, List<Type>> _registeredViews = new Dictionary<string, List<Type>>();

        public IReadOnlyDictionary<string, Region> Regions { get { return _regions; } }

        /// <summary>Adds the region, then builds and adds every view registered for its name.</summary>
        public void AddRegion(Region region)
        {
            _regions.Add(region.Name, region);
            List<Type> viewTypes;
            if (_registeredViews.TryGetValue(region.Name, out viewTypes))
                foreach (Type viewType in viewTypes) region.Add(ServiceLocator.Current.GetInstance(viewType));
        }

        /// <summary>Remembers the view for the region; if the region already exists the view is built
        /// and added now, otherwise when the region is added.</summary>
        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            List<Type> viewTypes;
            if (!_registeredViews.TryGetValue(regionName, out viewTypes))
                _registeredViews[regionName] = viewTypes = new List<Type>();
            viewTypes.Add(viewType);
            Region region;
            if (_regions.TryGetValue(regionName, out region))
                region.Add(ServiceLocator.Current.GetInstance(viewType));
            return this;
        }

        /// <summary>Shows the view named source in the region: a view in the region whose type name is
        /// source is reused when it (or its view model) accepts IsNavigationTarget or is not INavigationAware;
        /// otherwise a new one is resolved as object under the key source. As in Prism, a missing region
        /// or a failure during navigation leaves the region as it was and is not reported.</summary>
        public void RequestNavigate(string regionName, string source)
        {
            Region region;
            if (!_regions.TryGetValue(regionName, out region)) return;
            var context = new NavigationContext(new Uri(source, UriKind.RelativeOrAbsolute));
            try
            {
                if (region.ActiveView != null)
                    ForNavigationAware(region.ActiveView, n => n.OnNavigatedFrom(context));
                object view = region.Views.FirstOrDefault(v =>
                    (v.GetType().Name == source || v.GetType().FullName == source) && IsNavigationTarget(v, context));
                if (view == null)
                {
                    view = ServiceLocator.Current.GetInstance<object>(source);
                    region.Add(view);
                }
                region.Activate(view);
                ForNavigationAware(view, n => n.OnNavigatedTo(context));
            }
            catch (Exception)
            {
                // Prism reports navigation failures only to a callback, which RequestNavigate(string, string) ignores.
            }
        }

        static bool IsNavigationTarget(object view, NavigationContext context)
        {
            bool isTarget = true;
            ForNavigationAware(view, n => isTarget &= n.IsNavigationTarget(context));
            return isTarget;
        }

        static void ForNavigationAware(object view, Action<INavigationAware> action)
        {
            var onView = view as INavigationAware;
            if (onView != null) action(onView);
            var onViewModel = Region.ViewModelOf(view) as INavigationAware;
            if (onViewModel != null) action(onViewModel);
        }

        // XAML side: RegionName on a ContentControl waits until UpdateRegions finds a RegionManager
        // set on it or on a logical ancestor (the bootstrapper sets it on the shell). The list is typed
        // DependencyObject so the class loads where PresentationFramework is absent (Mono).
        static readonly List<DependencyObject> _pendingRegionTargets = new List<DependencyObject>();

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null));

        public static string GetRegionName(DependencyObject regionTarget) { return (string)regionTarget.GetValue(RegionNameProperty); }

        public static void SetRegionName(DependencyObject regionTarget, string regionName) { regionTarget.SetValue(RegionNameProperty, regionName); }

        public static IRegionManager GetRegionManager(DependencyObject target) { return (IRegionManager)target.GetValue(RegionManagerProperty); }

        public static void SetRegionManager(DependencyObject target, IRegionManager value) { target.SetValue(RegionManagerProperty, value); }

        static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is ContentControl)) throw new NotSupportedException("Regions are only supported on a ContentControl, not on " + d.GetType().Name + ".");
            if (!_pendingRegionTargets.Contains(d)) _pendingRegionTargets.Add(d);
        }

        /// <summary>Creates the region of every pending RegionName target that now has a RegionManager.</summary>
        public static void UpdateRegions()
        {
            foreach (ContentControl target in _pendingRegionTargets.ToArray())
            {
                RegionManager manager = null;
                for (DependencyObject node = target; node != null && manager == null; node = LogicalTreeHelper.GetParent(node))
                    manager = GetRegionManager(node) as RegionManager;
                if (manager == null) continue;
                _pendingRegionTargets.Remove(target);
                var region = new Region(GetRegionName(target));
                region.ActiveViewChanged += view => target.Content = view;
                manager.AddRegion(region);
            }
        }
    }
}
