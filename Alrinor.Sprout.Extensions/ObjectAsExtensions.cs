namespace Alrinor.Sprout
{
    /// <summary>
    /// Cast helper called on any object; it lives in the root namespace because its callers in
    /// every part reach it without a using.
    /// </summary>
    public static class ObjectAsExtensions
    {
        /// <summary>
        /// The object as a T, or null when it is null or no T.
        /// </summary>
        public static T As<T>(this object value) where T : class
        {
            return value as T;
        }
    }
}
