namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Starts a <see cref="HashCodeBuilder{T}"/> for a sealed class.
    /// </summary>
    public static class HashCodeBuilder
    {
        public static HashCodeBuilder<T> ForFinalClass<T>()
        {
            return new HashCodeBuilder<T>();
        }
    }
}
