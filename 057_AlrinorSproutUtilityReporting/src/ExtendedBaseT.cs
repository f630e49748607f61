namespace Alrinor.Sprout.Utility.Reporting
{
    /// <summary>
    /// A report wrapper around a domain object of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type of the wrapped domain object.</typeparam>
    public abstract class ExtendedBase<T>
    {
        protected ExtendedBase()
        {
        }

        protected ExtendedBase(T extended)
        {
        }

        /// <summary>
        /// Gets the wrapped domain object.
        /// </summary>
        public abstract T Extended { get; }
    }
}
