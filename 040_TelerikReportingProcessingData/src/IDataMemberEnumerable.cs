/*
 * Supplies a custom enumerator over a given sequence of data members.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data
{
    interface IDataMemberEnumerable
    {
        IEnumerator<DataMember> GetEnumerator(IEnumerable<DataMember> enumerable);
    }
}
