namespace GOHLLIOHHFMFPPCDAFKKAGPLHHFFFELNLJIP
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds one registered object per type.
    /// This class has singleton pattern.
    /// </summary>
    public class ServiceRegistry
    {
        private static ServiceRegistry instance;

        private readonly System.Threading.ReaderWriterLockSlim registryLock;

        private readonly System.Collections.Generic.IDictionary<Type, object> services;

        private readonly System.Collections.Generic.IDictionary<Tuple<string, Type>, object> keyedServices;

        /// <summary>
        /// The static constructor creates the instance before first use, so the getter's fallback
        /// only acts if the field is set to null.
        /// </summary>
        static ServiceRegistry()
        {
            instance = new ServiceRegistry();
        }

        private ServiceRegistry()
        {
            this.registryLock = new System.Threading.ReaderWriterLockSlim();
            this.services = new System.Collections.Generic.Dictionary<Type, object>();
            this.keyedServices = new System.Collections.Generic.Dictionary<Tuple<string, Type>, object>();
        }

        public static ServiceRegistry GetInstance() => Instance();

        public static ServiceRegistry Instance()
        {
            // The null check and the store are not locked, so two threads that both see null
            // could each build their own registry.
            var current = instance ?? new ServiceRegistry();
            instance = current;
            return current;
        }

        /// <summary>
        /// Registering a type again replaces the earlier object.
        /// </summary>
        public void Register(System.Type type, object service)
        {
            if (null == type)
            {
                throw new System.ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16594));
            }
            if (service == null)
            {
                throw new System.ArgumentNullException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16604));
            }
            // The write lock keeps readers out while the dictionary changes, since a plain
            // Dictionary is not safe for concurrent writes.
            this.registryLock.EnterWriteLock();
            try
            {
                services[type] = service;
            }
            finally
            {
                this.registryLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Lookup is by exact type: an object registered under a base type or interface is not
        /// found by asking for a derived type.
        /// </summary>
        public T Resolve<T>()
        {
            this.registryLock.EnterReadLock();
            try
            {
                var type = typeof(T);
                if (!services.ContainsKey(type))
                {
                    // Throwing inside the try still releases the read lock through the finally
                    // block.
                    throw new System.Collections.Generic.KeyNotFoundException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(16622));
                }
                // The cast throws InvalidCastException if the stored object is not a T.
                return (T)services[type];
            }
            finally
            {
                this.registryLock.ExitReadLock();
            }
        }
    

        /// <summary>
        /// Keyed registration: the object is stored under the container key and the type it is
        /// resolved as. Registering the same key and type again replaces the earlier object.
        /// </summary>
        public void Register(string key, System.Type type, object service)
        {
            if (null == type)
            {
                throw new System.ArgumentNullException(nameof(type));
            }
            if (service == null)
            {
                throw new System.ArgumentNullException(nameof(service));
            }
            this.registryLock.EnterWriteLock();
            try
            {
                keyedServices[Tuple.Create(key, type)] = service;
            }
            finally
            {
                this.registryLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Keyed lookup: the object registered under the key as T; failing that, an object
        /// registered under the same key as another type that is a T (the startup registers the
        /// branding as its class and the services read it as its interface).
        /// </summary>
        public T Resolve<T>(string key)
        {
            this.registryLock.EnterReadLock();
            try
            {
                object service;
                if (!keyedServices.TryGetValue(Tuple.Create(key, typeof(T)), out service))
                {
                    service = keyedServices.FirstOrDefault(entry => entry.Key.Item1 == key && entry.Value is T).Value;
                    if (service == null)
                    {
                        throw new System.Collections.Generic.KeyNotFoundException(typeof(T).FullName);
                    }
                }
                return (T)service;
            }
            finally
            {
                this.registryLock.ExitReadLock();
            }
        }

        public void Add(string key, System.Type type, object service) => Register(key, type, service);

        public T GetService<T>(string key) => Resolve<T>(key);
    }
}
