/*
 * Paging, sorting and filtering request for data tables, filled by DataTableParametersBinder from
 * a JSON body. The typed properties hold the standard table fields. AdditionalValues keeps every
 * request value by name, and the typed Get helpers read it with a fallback value.
 * ApplySortingAndPaging pages an in-memory sequence, and ToQueryDetails passes the same settings
 * on to the service query object.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Frontend.Utils;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Primitives;

    [ModelBinder(BinderType = typeof(DataTableParametersBinder))]
    public sealed class DataTableParameters
    {
        public int PageSize { get; set; } = 10;

        public int StartIndex { get; set; }

        public string SortBy { get; set; }

        public bool SortAscending { get; set; }

        public string FilterString { get; set; } = string.Empty;

        public int? SearchByType { get; set; }

        public int[] IdFilter { get; set; }

        /// <summary>
        /// Keys match case-insensitively, so "Status" and "status" name the same entry.
        /// </summary>
        public IDictionary<string, StringValues> AdditionalValues { get; }
            = new Dictionary<string, StringValues>(StringComparer.InvariantCultureIgnoreCase);

        public string[] GetStringArray(string key, string[] defaultValue = null)
        {
            // Looks the key up with "[]" appended. A request field named "ids[]" is read as
            // GetStringArray("ids").
            return this.AdditionalValues.TryGetValue(key + "[]", out StringValues outValue) ? (string[])outValue : defaultValue;
        }

        public string GetString(string key, string defaultValue = null)
        {
            // When there are several values, the StringValues-to-string conversion joins them with
            // commas.
            return this.AdditionalValues.TryGetValue(key, out StringValues outValue) && outValue.Count > 0 ? (string)outValue : defaultValue;
        }

        public DateTimeOffset GetDateTimeOffset(string key, DateTimeOffset? defaultValue = null)
        {
            // A missing or empty key gives the default, or DateTimeOffset.MinValue when no default
            // is passed. A value that is present but malformed throws instead of falling back.
            return this.AdditionalValues.TryGetValue(key, out StringValues outValue) && outValue.Count > 0 ? DateTimeOffset.Parse(outValue, CultureInfo.InvariantCulture, DateTimeStyles.None) : defaultValue ?? DateTimeOffset.MinValue;
        }

        public int GetInt32(string key, int defaultValue = 0)
        {
            // A missing key or a value that is not an integer gives the default, so "abc" reads as
            // 0.
            return this.AdditionalValues.TryGetValue(key, out var outValue) && int.TryParse(outValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
        }

        public bool GetBool(string key, bool defaultValue = false)
        {
            // bool.TryParse accepts "true" or "false" in any letter case; "1" or "yes" give the
            // default.
            return this.AdditionalValues.TryGetValue(key, out var outValue) && bool.TryParse(outValue, out bool value) ? value : defaultValue;
        }

        public int? GetOptionalInt32(string key, int? defaultValue = null)
        {
            return this.AdditionalValues.TryGetValue(key, out var outValue) && int.TryParse(outValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : (int?)defaultValue;
        }

        public IEnumerable<T> ApplySortingAndPaging<T>(IEnumerable<T> enumerable)
        {
            // StartIndex counts skipped rows, not pages. Example: StartIndex 20 with PageSize 10
            // gives rows 21 to 30 after sorting.
            return enumerable.OrderByField(this.SortBy, this.SortAscending).Skip(this.StartIndex).Take(this.PageSize);
        }

        public WcfQueryDetails ToQueryDetails()
        {
            return new WcfQueryDetails()
            {
                PageSize = this.PageSize,
                SkipSize = this.StartIndex,
                OrderAscending = this.SortAscending,
                OrderBy = this.SortBy,
                FilterString = this.FilterString.Replace('"', '\'').Trim(),
                IdFilter = this.IdFilter,
                ExtraBag = new Dictionary<string, object>()
            };
        }
    }
}
