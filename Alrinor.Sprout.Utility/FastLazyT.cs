namespace Alrinor.Sprout.Utility
{
    using System;

    /// <summary>
    /// A lazily computed value without locking: the factory runs on first read of Value, once
    /// per instance as long as only one thread reads it.
    /// </summary>
    public sealed class FastLazy<T>
    {
        private Func<T> factory;
        private T value;

        public FastLazy(Func<T> factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            this.factory = factory;
        }

        /// <summary>
        /// A lazy whose value is already there.
        /// </summary>
        public FastLazy(T value)
        {
            this.value = value;
        }

        public bool IsValueCreated => this.factory == null;

        public T Value
        {
            get
            {
                var currentFactory = this.factory;
                if (currentFactory != null)
                {
                    this.value = currentFactory();
                    this.factory = null;
                }

                return this.value;
            }
        }
    }
}
