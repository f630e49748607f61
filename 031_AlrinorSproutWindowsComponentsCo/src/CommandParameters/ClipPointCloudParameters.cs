/*
 * Immutable holder of one point cloud clipping method, fixed by the constructor and read back
 * through ClippingMethod with no check on the value.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public class ClipPointCloudParameters
    {
        private readonly PointCloudClippingMethod clippingMethod;
        public ClipPointCloudParameters(PointCloudClippingMethod clippingMethod)
        {
            this.clippingMethod = clippingMethod;
        }

        public PointCloudClippingMethod ClippingMethod
        {
            get
            {
                return clippingMethod;
            }
        }
    }
}
