using System;

namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Shares one disposable value among several holders: each holder takes a reference with
    /// AddRef and gives it back with Release; the last Release disposes the value.
    /// </summary>
    public sealed class RefCountDisposable<T>
    {
        private readonly object syncRoot = new object();
        private int count;

        /// <summary>
        /// Starts with one reference, held by the creator.
        /// </summary>
        public RefCountDisposable(T value)
            : this(value, 1)
        {
        }

        public RefCountDisposable(T value, int count)
        {
            this.Value = value;
            this.count = count;
        }

        public T Value { get; }

        public void AddRef()
        {
            lock (this.syncRoot)
            {
                this.count++;
            }
        }

        /// <summary>
        /// Returns true when this was the last reference; the value is then disposed.
        /// </summary>
        public bool Release()
        {
            lock (this.syncRoot)
            {
                if (--this.count > 0)
                {
                    return false;
                }
            }

            (this.Value as IDisposable)?.Dispose();
            return true;
        }
    }
}
