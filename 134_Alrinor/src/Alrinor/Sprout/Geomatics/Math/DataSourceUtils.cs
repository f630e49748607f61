using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Math
{
    internal static class DataSourceUtils
    {
        #region Internal methods

        /// <summary>
        /// Determine the data source of the input groupables.
        /// </summary>
        /// <param name="groupables">The groupables.</param>
        /// <returns>A datasource if one datasouce, or no data sources. Null if
        /// datasources are not consistent.
        /// </returns>
        internal static IDataSource EstablishDataSource(IGroupable[] groupables)
        {
            // Null elements are skipped and count neither as a source nor as missing. The result
            // is the source only when every non-null item has one and all are the same. For
            // example, {A, A, null} gives A, {A, item without source} gives null and {A, B} gives
            // null. An empty or all-null array also gives null.
            EntitySet<IDataSource> dataSources = new EntitySet<IDataSource>();
            int nullDataSourceCount = 0, index;
            IGroupable groupable;

            for (index = 0; index < groupables.Length; index++)
            {
                groupable = groupables[index];
                if (groupable == null)
                {
                    continue;
                }

                if (groupable.DataSource != null)
                {
                    // Leaves the loop once a second distinct source is added. index then stays
                    // below Length, so the return test yields null.
                    if (dataSources.Add(groupable.DataSource) && dataSources.Count > 1)
                    {
                        // More than one datasource is found
                        break;
                    }
                }
                else
                {
                    // Not all groupables have a data source
                    nullDataSourceCount++;
                }
            }

            return index == groupables.Length && nullDataSourceCount == 0 && dataSources.Count == 1
                ? dataSources.First() : null;
        }

        /// <summary>
        /// Determine the data source of the input DataSourcedPositions.
        /// </summary>
        /// <param name="dataSourcedPositions">The data sourced positions.</param>
        /// <returns>A datasource if one datasouce, or no data sources. Null if
        /// datasources are not consistent.
        /// </returns>
        internal static IDataSource EstablishDataSource(
            DataSourcedPosition[] dataSourcedPositions)
        {
            // Same rules as the IGroupable overload, applied to each position's DataSource.
            EntitySet<IDataSource> dataSources = new EntitySet<IDataSource>();
            int nullDataSourceCount = 0, index;
            DataSourcedPosition dataSourcedPosition;

            for (index = 0; index < dataSourcedPositions.Length; index++)
            {
                dataSourcedPosition = dataSourcedPositions[index];
                if (dataSourcedPosition == null)
                {
                    continue;
                }

                if (dataSourcedPosition.DataSource != null)
                {
                    if (dataSources.Add(dataSourcedPosition.DataSource) && dataSources.Count > 1)
                    {
                        // More than one datasource is found
                        break;
                    }
                }
                else
                {
                    // Not all groupables have a data source
                    nullDataSourceCount++;
                }
            }

            return index == dataSourcedPositions.Length && nullDataSourceCount == 0 && dataSources.Count == 1
                ? dataSources.First() : null;
        }

        #endregion
    }
}
