/*
 * Clipping modes for point clouds. None is 0, so a default-initialized value means None; Plane is
 * 1, Slice 2 and Box 3.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public enum PointCloudClippingMethod
    {
        None = 0,
        Plane,
        Slice,
        Box,
    }
}
