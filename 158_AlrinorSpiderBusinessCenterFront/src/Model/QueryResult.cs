/*
 * Pairs a record array with a total count, and the static Create helper builds one.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    internal static class QueryResult
    {
        /// <summary>
        /// ToArray copies the records into Data, while totalCount is stored as given. It can
        /// therefore exceed Data.Length, for example 20 records with a total of 500.
        /// </summary>
        internal static QueryResult<TDto> Create<TDto>(IEnumerable<TDto> records, long totalCount) where TDto : class
        {
            return new QueryResult<TDto>
            {
                TotalCount = totalCount,
                Data = records.ToArray()
            };
        }
    }

    public sealed class QueryResult<TDto> where TDto : class
    {
        public TDto[] Data { get; set; }

        public long TotalCount { get; set; }
    }
}
