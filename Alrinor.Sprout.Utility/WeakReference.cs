namespace Alrinor.Sprout.Utility
{
    using System;

    /// <summary>
    /// A typed weak reference: Target is null once the object has been collected.
    /// </summary>
    public sealed class WeakReference<T> where T : class
    {
        private readonly WeakReference reference;

        private WeakReference(T target)
        {
            this.reference = new WeakReference(target);
        }

        public bool IsAlive
        {
            get { return this.reference.IsAlive; }
        }

        public T Target
        {
            get { return this.reference.Target as T; }
        }

        public static WeakReference<T> Create(T target)
        {
            return new WeakReference<T>(target);
        }
    }
}
