namespace Telerik.Reporting.Processing.Data
{
    /// <summary>
    /// Hash helpers for value-like objects.
    /// </summary>
    internal static class ObjectUtils
    {
        /// <summary>
        /// Combines the hash codes of the values in order with the 17/23 multiply-add scheme; a
        /// null value counts as 0.
        /// </summary>
        public static int GetHashCode(params object[] values)
        {
            int hash = 17;
            foreach (object value in values)
            {
                hash = hash * 23 + (value == null ? 0 : value.GetHashCode());
            }

            return hash;
        }
    }
}
