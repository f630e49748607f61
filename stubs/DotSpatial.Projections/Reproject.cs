// Stand-in for DotSpatial.Projections.Reproject: converts points in place between two projections
// with the served ProjNET (x = longitude/easting, y = latitude/northing).
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    public static class Reproject
    {
        /// <summary>Reprojects numPoints points from startIndex of the interleaved xy array (and z, if given) in place.</summary>
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest, int startIndex, int numPoints)
        {
            var transform = new CoordinateTransformationFactory().CreateFromCoordinateSystems(source.CoordinateSystem, dest.CoordinateSystem).MathTransform;
            for (int i = startIndex; i < startIndex + numPoints; i++)
            {
                double x = xy[2 * i], y = xy[2 * i + 1], h = z != null ? z[i] : 0.0;
                transform.Transform(ref x, ref y, ref h);
                xy[2 * i] = x;
                xy[2 * i + 1] = y;
                if (z != null)
                    z[i] = h;
            }
        }
    }
}
