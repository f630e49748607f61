/*
 * Declares reducing a point cloud revision by a float factor, returning a revision.
 */
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Shapes;

namespace Alrinor.Sprout.Pcl.Contracts
{
    public interface ICloudReduction
    {
        PointCloudRevision Reduce(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, float reductionFactor);
    }
}
