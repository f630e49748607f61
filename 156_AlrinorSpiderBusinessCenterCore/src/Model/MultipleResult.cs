/*
 * Generic array of reference-type entries plus a total count.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class MultipleResult<T> where T : class
    {
        public T[] Entries { get; set; }

        public int TotalCount { get; set; }
    }
}
