namespace Alrinor.Sprout.Utility.DynamicProxy
{
    using System;

    /// <summary>
    /// Holds a service instance that is built by its factory on the first read of Value, once,
    /// thread-safely.
    /// </summary>
    public sealed class LazyProxy<T> where T : class
    {
        private readonly Lazy<T> instance;

        public LazyProxy(Func<T> factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            this.instance = new Lazy<T>(factory);
        }

        public T Value => this.instance.Value;
    }
}
