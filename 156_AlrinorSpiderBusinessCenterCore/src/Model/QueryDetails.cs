namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Class to hold query details.
    /// </summary>
    public sealed class QueryDetails : IQueryPageable
    {
        /// <summary>
        /// The defaults ask for details in ascending order; -1 for skip and page size means no
        /// paging has been set.
        /// </summary>
        public QueryDetails()
        {
            this.WithDetails = true;
            OrderAscending = true;
            SkipSize = -1;
            PageSize = -1;
        }

        /// <summary>
        /// Gets or sets the order by parameter name.
        /// </summary>
        public string OrderBy { get; set; }

        /// <summary>
        /// Gets or sets the filter clause.
        /// For each filter parameter a value needs to be according to the syntax of the parameter
        /// as defined in the class QueryFilterHelper.
        /// </summary>
        public string FilterString { get; set; }

        /// <summary>
        /// Gets or sets the page size (total number of entries).
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Gets or sets the number of entries which should be skipped.
        /// </summary>
        public int SkipSize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the order by direction.
        /// </summary>
        public bool OrderAscending { get; set; }

        /// <summary>
        /// Set to true by the constructor.
        /// </summary>
        public bool WithDetails { get; set; }

        /// <inheritdoc />
        public int?[] SalesOrganizationsExtra { get; set; }

        /// <summary>
        /// Free-form extra query options; may be null, and every lookup below treats null as "key
        /// absent".
        /// </summary>
        public IDictionary<string, object> ExtraBag { get; set; }

        public int[] IdFilter { get; set; }

        /// <summary>
        /// A null query counts as "key absent", so callers need no null check.
        /// </summary>
        public static bool ContainsKey(QueryDetails queryDetails, string key)
        {
            if (queryDetails == null)
            {
                return false;
            }

            return queryDetails.ContainsKey(key);
        }

        public bool ContainsKey(string key)
        {
            if (ExtraBag == null)
            {
                return false;
            }

            return ExtraBag.ContainsKey(key);
        }

        /// <summary>
        /// A null query returns the default value.
        /// </summary>
        public static T GetExtraBagValue<T>(QueryDetails queryDetails, string key, T defaultValue)
        {
            if (queryDetails == null)
            {
                return defaultValue;
            }

            return queryDetails.GetExtraBagValue<T>(key, defaultValue);
        }

        /// <summary>
        /// The cast throws InvalidCastException when the stored value is not a T; a value stored as
        /// null returns true with null, or throws for a non-nullable T.
        /// </summary>
        public bool TryGetExtraBagValue<T>(string key, out T value)
        {
            if (ExtraBag == null || !ExtraBag.TryGetValue(key, out var valueObj))
            {
                value = default;
                return false;
            }

            value = (T)valueObj;
            return true;
        }

        /// <summary>
        /// As with TryGetExtraBagValue, the cast throws when the stored type does not match T; a
        /// value of a related type, such as int for long, is not converted.
        /// </summary>
        public T GetExtraBagValue<T>(string key, T defaultValue)
        {
            if (!ContainsKey(key))
            {
                return defaultValue;
            }

            if (ExtraBag.TryGetValue(key, out object valueObj))
            {
                return (T)valueObj;
            }

            return defaultValue;
        }
    }
}
