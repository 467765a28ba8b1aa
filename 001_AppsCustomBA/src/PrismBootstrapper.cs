/*
 * Configures the Prism/Unity application for the bootstrapper UI. The shell is resolved from the
 * container as BaseView and cast to a Window. It is exposed through StartWindow and shown only
 * when the constructor flag allows it. The only registered module is ModuleInstaller. Views are
 * paired with view models by namespace and name convention.
 */
using CommonServiceLocator;
using Unity;
using Prism.Logging;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Unity;
using System;
using System.Windows;
using System.Reflection;
using Prism.Events;
using AppsCustomBA.Models;
using AppsCustomBA.Classes;
using AppsCustomBA.Modules;
using AppsCustomBA.Views;
using AppsCustomBA.ViewModels;

namespace AppsCustomBA
{
    public class PrismBootstrapper : UnityBootstrapper
    {
        private bool _displayUI;

        public static Window StartWindow { get; private set; }

        protected override DependencyObject CreateShell()
        {
            return Container.Resolve<BaseView>();
        }

        public PrismBootstrapper(bool displayUI)
        {
            _displayUI = displayUI;
        }

        protected override void InitializeShell()
        {
            // StartWindow is assigned even when the window stays hidden, so other code can still
            // reach it.
            StartWindow = (Window)Shell;
            if (_displayUI)
            {
                StartWindow.Show();
            }
        }

        protected override void ConfigureModuleCatalog()
        {
            ((ModuleCatalog)ModuleCatalog).AddModule(typeof(ModuleInstaller));
        }

        protected override void ConfigureViewModelLocator()
        {
            base.ConfigureViewModelLocator();

            ViewModelLocationProvider.SetDefaultViewTypeToViewModelTypeResolver(determineViewModel);

        }

        /// <summary>
        /// Example: view AppsCustomBA.Views.BaseView maps to AppsCustomBA.ViewModels.BaseViewModel
        /// in the same assembly. Every "Views" in the namespace is replaced, and a missing type
        /// yields null.
        /// </summary>
        private Type determineViewModel(Type viewType)
        {
            string viewTypeName = viewType.Namespace.Replace("Views", "ViewModels");
            viewTypeName += "." + viewType.Name + "Model";
            var assem = viewType.GetTypeInfo().Assembly.FullName;
            return Type.GetType(string.Format("{0}, {1}", viewTypeName, assem));
        }

    }
}
