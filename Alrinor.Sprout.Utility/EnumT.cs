namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Typed helpers over the members of the enum T.
    /// </summary>
    public static class Enum<T>
        where T : struct
    {
        /// <summary>
        /// The member's name, or the number where the value names no member.
        /// </summary>
        public static string ToString(T value)
        {
            return value.ToString();
        }
    }
}
