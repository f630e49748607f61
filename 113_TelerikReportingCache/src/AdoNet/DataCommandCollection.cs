/*
 * A plain list of DataCommandInfo objects with no added members.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Cache.AdoNet
{
    class DataCommandCollection : List<DataCommandInfo>
    {
    }
}
