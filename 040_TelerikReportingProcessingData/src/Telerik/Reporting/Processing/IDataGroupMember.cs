using System.Collections;

namespace Telerik.Reporting.Processing
{
    /// <summary>
    /// Provides methods for retrieving the resolved group member.
    /// </summary>
    public interface IDataGroupMember : IDataObject
    {
        /// <summary>
        /// Enumerates objects that correspond to rows from the result set.
        /// </summary>
        /// <returns>IEnumerable object that represents the collection of rows from the result set.</returns>
        IEnumerable EnumerateRawData();
    }
}
