namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// SkipSize is the offset. For example, page 3 at PageSize 20 gives SkipSize 40.
    /// </summary>
    public interface IQueryPageable
    {
        /// <summary>
        /// Gets the number of entries on a page
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// Gets the number entries to skip when searching (based on provided pageSize)
        /// </summary>
        int SkipSize { get; }
    }
}
