/*
 * Acts as a Prism module that registers each installer page with the Unity container for region
 * navigation. The pages can then be reached by name when view models call NavigateToRegion with
 * strings such as "InstallView" or "ProcessingView".
 */
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using AppsCustomBA.Views;
using Unity;

using Prism.Events;


namespace AppsCustomBA.Modules
{
    public class ModuleInstaller : IModule
    {
        private IRegionManager _regionManager;
        
        private IUnityContainer _container;

       

        public ModuleInstaller(RegionManager regMan, IUnityContainer container)
        {
            _regionManager = regMan;
            
            _container = container;

            

        }

        public void Initialize()
        {
            // Each view is registered under its type name, which must match the region names the
            // view models pass exactly, for example "CloseProgramsView".
            _container.RegisterTypeForNavigation<InstallView>();

            _container.RegisterTypeForNavigation<MoreOptionsView>();

            _container.RegisterTypeForNavigation<CompletedView>();

            _container.RegisterTypeForNavigation<CloseProgramsView>();

            _container.RegisterTypeForNavigation<ProcessAbortedView>();

            _container.RegisterTypeForNavigation<ProcessingView>(); 

            _container.RegisterTypeForNavigation<CompletedView>(); 

            _container.RegisterTypeForNavigation<GeneralMessageView>();
            


        }

       
    }
}
