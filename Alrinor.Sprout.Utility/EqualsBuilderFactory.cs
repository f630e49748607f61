namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Starts an <see cref="EqualsBuilder{T}"/> for a sealed class or an interface.
    /// </summary>
    public static class EqualsBuilder
    {
        public static EqualsBuilder<T> ForFinalClass<T>()
        {
            return new EqualsBuilder<T>();
        }

        public static EqualsBuilder<T> ForInterface<T>()
        {
            return new EqualsBuilder<T>();
        }
    }
}
