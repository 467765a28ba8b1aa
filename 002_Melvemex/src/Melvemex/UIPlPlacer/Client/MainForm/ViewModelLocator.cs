using System;
using System.Collections.Generic;
using GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP;

namespace Melvemex.PlPlacer.Client.Initialization
{
    /// <summary>
    /// The container the main form reaches its services and view models through: what the add-in
    /// registered under the container key (1718) in the one ServiceRegistry is returned as is; a
    /// concrete class nobody registered (a view model, a client-layer service) is built with its
    /// parameterless constructor on each call, as a container does for an unregistered type.
    /// </summary>
    public sealed class ViewModelLocator
    {
        private static readonly ViewModelLocator instance = new ViewModelLocator();

        private ViewModelLocator()
        {
        }

        public static ViewModelLocator Instance => instance;

        public T Resolve<T>()
        {
            try
            {
                return ServiceRegistry.Instance().Resolve<T>(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(1718));
            }
            catch (KeyNotFoundException)
            {
                Type type = typeof(T);
                // An interface, an abstract class or a class without a parameterless constructor
                // can only come from a registration, so its absence is reported.
                if (type.IsInterface || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                {
                    throw;
                }
                return (T)Activator.CreateInstance(type);
            }
        }
    }
}
