// Stands in for Caliburn.Micro: static service locator whose functions the bootstrapper sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caliburn.Micro
{
    public static class IoC
    {
        public static Func<Type, string, object> GetInstance = (type, key) => throw new InvalidOperationException("IoC is not initialized.");

        public static Func<Type, IEnumerable<object>> GetAllInstances = type => throw new InvalidOperationException("IoC is not initialized.");

        public static Action<object> BuildUp = instance => throw new InvalidOperationException("IoC is not initialized.");

        public static T Get<T>(string key = null) => (T)GetInstance(typeof(T), key);

        public static IEnumerable<T> GetAll<T>() => GetAllInstances(typeof(T)).Cast<T>();
    }
}
