/*
 * Declares automatic cleanup of point cloud revisions, run inside a supplied catalog operation
 * unit.
 */
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using System.Collections.Generic;

namespace Alrinor.Sprout.Pcl.Contracts
{
    public interface ICloudCleanup
    {
        PointCloudRevision CleanAutomatically(ICatalogOperationUnit operationUnit, PointCloudRevision cloud);

        /// <summary>
        /// Batch overload: both the input and the result pair each revision with a uint key.
        /// </summary>
        IEnumerable<KeyValuePair<uint, PointCloudRevision>> CleanAutomatically(ICatalogOperationUnit operationUnit, IEnumerable<KeyValuePair<uint, PointCloudRevision>> pointClouds);
    }
}
