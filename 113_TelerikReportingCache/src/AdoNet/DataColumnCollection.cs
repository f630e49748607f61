/*
 * A list of column descriptors whose Add takes a bare name, wraps it in a DataColumnInfo and
 * returns it.
 */
using System.Collections.Generic;

namespace Telerik.Reporting.Cache.AdoNet
{
    class DataColumnCollection : List<DataColumnInfo>
    {
        public DataColumnInfo Add(string name)
        {
            DataColumnInfo info = new DataColumnInfo(name);
            base.Add(info);
            return info;
        }
    }
}
