using System;
using System.Collections.Generic;
using QuabeRa.Utils.Attributes;

namespace QuabeRa.Utils
{
    /// <summary>
    /// Hands out the implementation registered for a type: a registered instance as is, or a
    /// registered implementation type, created on each request unless it is marked [Singleton]
    /// (then created once and shared by every type it is registered for).
    /// </summary>
    public static class TypeRepository
    {
        private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();
        private static readonly Dictionary<Type, Type> implementations = new Dictionary<Type, Type>();
        private static readonly Dictionary<Type, object> singletons = new Dictionary<Type, object>();

        public static void Register<T>(T instance)
        {
            lock (instances)
            {
                implementations.Remove(typeof(T));
                instances[typeof(T)] = instance;
            }
        }

        public static void Register<T, TImplementation>() where TImplementation : T
        {
            lock (instances)
            {
                instances.Remove(typeof(T));
                implementations[typeof(T)] = typeof(TImplementation);
            }
        }

        public static T GetItem<T>()
        {
            lock (instances)
            {
                object item;
                if (instances.TryGetValue(typeof(T), out item))
                    return (T)item;

                Type type;
                if (!implementations.TryGetValue(typeof(T), out type))
                    throw new InvalidOperationException("No implementation registered for " + typeof(T).FullName);

                if (!type.IsDefined(typeof(SingletonAttribute), true))
                    return (T)Activator.CreateInstance(type);

                if (!singletons.TryGetValue(type, out item))
                    singletons[type] = item = Activator.CreateInstance(type);
                return (T)item;
            }
        }
    }
}
