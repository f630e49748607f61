using System;

namespace Alrinor.Sprout.Branding
{
    /// <summary>
    /// Reads a value once and continues with it only when it is there:
    /// <c>Also.AsTyped(() => read()).WhenNotNull(v => use(v))</c>.
    /// </summary>
    public static class Also
    {
        public static Also<T> AsTyped<T>(Func<T> read)
            where T : class
        {
            return new Also<T>(read());
        }
    }

    /// <summary>A value read by <see cref="Also.AsTyped{T}"/>.</summary>
    public struct Also<T>
        where T : class
    {
        private readonly T value;

        public Also(T value)
        {
            this.value = value;
        }

        /// <summary>The result of <paramref name="use"/> on the value, or the default when it is null.</summary>
        public TResult WhenNotNull<TResult>(Func<T, TResult> use)
        {
            return this.value == null ? default(TResult) : use(this.value);
        }
    }
}
