// Stand-in for Prism 6 (not served): the service locator over the Unity container that UnityBootstrapper
// installs, so ServiceLocator.Current.GetInstance<T>() in the setup wizard's view models reaches the container.
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Unity;

namespace Prism.Unity
{
    public class UnityServiceLocatorAdapter : ServiceLocatorImplBase
    {
        readonly IUnityContainer _container;

        public UnityServiceLocatorAdapter(IUnityContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }
    }
}
