// Stand-in for XLabs.Ioc: a container of factories by type, and the app-wide resolver.
using System;
using System.Collections.Generic;

namespace XLabs.Ioc
{
    public interface IResolver
    {
        /// <summary>The registered instance of T, or default(T) when none is registered.</summary>
        T Resolve<T>();
    }

    public class SimpleContainer : IResolver
    {
        readonly Dictionary<Type, Func<IResolver, object>> factories = new Dictionary<Type, Func<IResolver, object>>();

        public SimpleContainer Register<T>(Func<IResolver, T> func) where T : class
        {
            lock (factories)
                factories[typeof(T)] = resolver => func(resolver);
            return this;
        }

        public IResolver GetResolver()
        {
            return this;
        }

        public T Resolve<T>()
        {
            Func<IResolver, object> factory;
            lock (factories)
                if (!factories.TryGetValue(typeof(T), out factory))
                    return default(T);
            return (T)factory(this);
        }
    }

    public static class Resolver
    {
        static IResolver current;

        public static void SetResolver(IResolver resolver)
        {
            current = resolver;
        }

        public static T Resolve<T>()
        {
            if (current == null)
                throw new InvalidOperationException("The resolver has not been set.");
            return current.Resolve<T>();
        }
    }
}
