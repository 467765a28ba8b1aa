// Stand-in for Prism 6 (not served): UnityBootstrapper, written from the setup wizard's PrismBootstrapper,
// running Prism 6's start-up steps in Prism 6's order.
using System.Windows;
using CommonServiceLocator;
using Prism.Events;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Regions;
using Unity;

namespace Prism.Unity
{
    public abstract class UnityBootstrapper
    {
        protected global::Unity.IUnityContainer Container { get; set; }

        protected DependencyObject Shell { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        public void Run()
        {
            ModuleCatalog = new ModuleCatalog();
            ConfigureModuleCatalog();

            Container = new UnityContainer();
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);
            Container.RegisterSingleton<IServiceLocator, UnityServiceLocatorAdapter>();
            Container.RegisterSingleton<IRegionManager, RegionManager>();
            Container.RegisterSingleton<IEventAggregator, EventAggregator>();
            ServiceLocator.SetLocatorProvider(() => Container.Resolve<IServiceLocator>());

            ConfigureViewModelLocator();

            Shell = CreateShell();
            if (Shell != null)
            {
                RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
                RegionManager.UpdateRegions();
                InitializeShell();
            }

            foreach (var moduleType in ModuleCatalog.Modules)
                ((IModule)Container.Resolve(moduleType)).Initialize();
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        /// <summary>View models are built through the container.</summary>
        protected virtual void ConfigureViewModelLocator()
        {
            ViewModelLocationProvider.SetDefaultViewModelFactory(type => Container.Resolve(type));
        }
    }
}
