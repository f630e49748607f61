/*
 * Declares an internal sealed class with no members in the Pcl namespace.
 */
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility;
using MathNet.Numerics.LinearAlgebra.Double;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Pcl
{
    internal sealed class PointCloudConversion
    {
    }
}
