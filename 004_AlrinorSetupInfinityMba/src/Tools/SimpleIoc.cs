/*
 * Minimal service locator that maps a type to a factory delegate and calls that factory on every
 * lookup, so whether callers share an instance depends on the registered factory. A static Default
 * instance offers one shared registry.
 */
namespace Alrinor.Setup.Infinity.Mba.Tools
{
    using System;
    using System.Collections.Generic;

    internal class SimpleIoc : IoC
    {
        /// <summary>
        /// Values are Func&lt;T&gt; stored as object, so a single dictionary can hold factories for
        /// different T.
        /// </summary>
        private readonly Dictionary<Type, object> registeredFactories = new Dictionary<Type, object>();

        public static SimpleIoc Default { get; set; } = new SimpleIoc();

        public T Get<T>(Type key)
        {
            if (!this.registeredFactories.ContainsKey(key))
            {
                throw new InvalidOperationException($"Type '{key.FullName}' is not registered");
            }

            // The factory stored under key must be a Func<T> for the requested T; if it is not,
            // the cast throws.
            return ((Func<T>)this.registeredFactories[key]).Invoke();
        }

        public T Get<T>()
        {
            var key = typeof(T);

            if (!this.registeredFactories.ContainsKey(key))
            {
                throw new InvalidOperationException($"Type '{key.FullName}' is not registered");
            }

            return ((Func<T>)this.registeredFactories[key]).Invoke();
        }

        public void Register<T>(Func<T> typeFactory)
        {
            // A type can be registered only once; registering it again throws instead of replacing
            // the factory.
            if (this.registeredFactories.ContainsKey(typeof(T)))
            {
                throw new InvalidOperationException($"Type '{(typeof(T).FullName)}' is already registered");
            }

            this.registeredFactories[typeof(T)] = typeFactory;
        }
    }
}
