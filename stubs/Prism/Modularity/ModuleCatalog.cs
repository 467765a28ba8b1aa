// Stand-in for Prism 6 (not served): modules, written from the setup wizard's callers
// (the bootstrapper adds its module type to the catalog; the module's Initialize registers the screens).
using System;
using System.Collections.Generic;

namespace Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        IEnumerable<Type> Modules { get; }
    }

    public class ModuleCatalog : IModuleCatalog
    {
        readonly List<Type> _modules = new List<Type>();

        public IEnumerable<Type> Modules { get { return _modules; } }

        public ModuleCatalog AddModule(Type moduleType)
        {
            if (!typeof(IModule).IsAssignableFrom(moduleType))
                throw new ArgumentException(moduleType.FullName + " does not implement IModule.", nameof(moduleType));
            _modules.Add(moduleType);
            return this;
        }
    }
}
