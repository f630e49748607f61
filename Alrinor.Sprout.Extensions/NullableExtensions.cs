namespace Alrinor.Sprout.Extensions
{
    /// <summary>
    /// Equality and hashing of nullable values, where two missing values are equal.
    /// </summary>
    public static class NullableExtensions
    {
        /// <summary>
        /// True when both have no value, or both have equal values.
        /// </summary>
        public static bool NullableEquals<T>(this T? a, T? b) where T : struct
        {
            if (a.HasValue != b.HasValue)
                return false;
            return !a.HasValue || a.Value.Equals(b.Value);
        }

        /// <summary>
        /// The value's hash code, or 0 when there is no value.
        /// </summary>
        public static int GetNullableHashCode<T>(this T? value) where T : struct
        {
            return value.HasValue ? value.Value.GetHashCode() : 0;
        }
    }
}
