/*
 * An ordered list of connection infos that can also be searched by connection name through a
 * linear scan with case-sensitive ordinal string equality.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System.Collections.ObjectModel;

    class DataConnectionCollection : Collection<DataConnectionInfo>
    {
        public DataConnectionInfo this[string connectionName]
        {
            get
            {
                // Returns the first entry whose name matches, or null when none does; any later
                // entry with the same name is never reached.
                foreach (DataConnectionInfo dc in this.Items)
                {
                    if (dc.ConnectionName == connectionName)
                    {
                        return dc;
                    }
                }
                return null;
            }
        }

        public bool Contains(string connectionName)
        {
            foreach (DataConnectionInfo dc in this.Items)
            {
                if (dc.ConnectionName == connectionName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
