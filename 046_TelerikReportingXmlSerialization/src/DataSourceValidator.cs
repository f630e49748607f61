/*
 * Prepares a list of data sources for writing. It gives a name to each unnamed data source and
 * rejects duplicate names, changing the items in place and returning the same list.
 */
using System;
using System.Collections.Generic;
using Telerik.Reporting.Xml;

namespace Telerik.Reporting.XmlSerialization
{
    static class DataSourceValidator
    {
        public static IList<IDataSource> Validate(IList<IDataSource> dataSources)
        {
            // The used names are yielded lazily and read again on every check, so names assigned
            // earlier in this loop are also avoided.
            UniqueNameProvider nameProvider = new UniqueNameProvider("dataSource", GetDataSourceNames(dataSources));

            List<string> sortedDataSourceNames = new List<string>();

            foreach (var dataSource in dataSources)
            {
                string dataSourceName = dataSource.Name;

                if (string.IsNullOrEmpty(dataSourceName))
                {
                    dataSource.Name = dataSourceName = nameProvider.GetName();
				}

                // Case-insensitive search over a sorted list; for example, "Orders" followed by
                // "orders" throws SerializationException on the second.
                int binarySearchResult = sortedDataSourceNames.BinarySearch(dataSourceName, StringComparer.InvariantCultureIgnoreCase);
                if (binarySearchResult > -1)
                {
                    throw new SerializationException(Resources.GetDuplicateDataSourceNameError(dataSourceName));
                }
                else
                {
                    // A miss returns the bitwise complement of the insertion point, so applying ~
                    // keeps the list sorted.
                    sortedDataSourceNames.Insert(~binarySearchResult, dataSourceName);
                }
            }

            return dataSources;
        }

        static IEnumerable<string> GetDataSourceNames(IList<IDataSource> dataSources)
        {
            foreach (var ds in dataSources)
            {
                if (!string.IsNullOrEmpty(ds.Name))
                {
                    yield return ds.Name;
                }
            }
        }
    }
}
