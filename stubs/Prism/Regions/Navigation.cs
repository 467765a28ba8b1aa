// Stand-in for Prism 6 (not served): navigation interfaces the setup wizard's view models implement
// (INavigationAware on the install and options screens, IRegionMemberLifetime on the progress screen).
using System;

namespace Prism.Regions
{
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);
        bool IsNavigationTarget(NavigationContext navigationContext);
        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IRegionMemberLifetime
    {
        bool KeepAlive { get; }
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }
}
