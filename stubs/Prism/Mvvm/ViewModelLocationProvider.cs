// Stand-in for Prism 6 (not served): ViewModelLocationProvider, written from the setup wizard's callers
// (the bootstrapper sets the view-to-view-model resolver; UnityBootstrapper sets the factory).
using System;

namespace Prism.Mvvm
{
    public static class ViewModelLocationProvider
    {
        static Func<Type, Type> _defaultViewTypeToViewModelTypeResolver = viewType => null;
        static Func<Type, object> _defaultViewModelFactory = Activator.CreateInstance;

        public static void SetDefaultViewTypeToViewModelTypeResolver(Func<Type, Type> viewTypeToViewModelTypeResolver)
        {
            _defaultViewTypeToViewModelTypeResolver = viewTypeToViewModelTypeResolver;
        }

        public static void SetDefaultViewModelFactory(Func<Type, object> viewModelFactory)
        {
            _defaultViewModelFactory = viewModelFactory;
        }

        /// <summary>Finds the view model type of the view, builds it and hands it to the callback;
        /// does nothing when the resolver finds no type.</summary>
        public static void AutoWireViewModelChanged(object view, Action<object, object> setDataContextCallback)
        {
            Type viewModelType = _defaultViewTypeToViewModelTypeResolver(view.GetType());
            if (viewModelType == null) return;
            setDataContextCallback(view, _defaultViewModelFactory(viewModelType));
        }
    }
}
