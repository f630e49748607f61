// Stand-in for the maker's interpolation helper (EVRILIX GenericToolsCs library, not in the repo).
namespace EVRILIX.UAV.GenericToolsCs
{
    public static class Interpolation
    {
        /// <summary>The value at x on the line through (x1, y1) and (x2, y2).</summary>
        public static double Linear(double x1, double y1, double x2, double y2, double x)
        {
            return x2 == x1 ? y1 : y1 + (y2 - y1) * (x - x1) / (x2 - x1);
        }

        /// <summary>Like Linear, for angles in degrees: goes the short way round across the 180/-180 seam.</summary>
        public static double LinearInterpolateAngleDeg(double x1, double a1, double x2, double a2, double x)
        {
            double d = a2 - a1;
            if (d > 180.0) d -= 360.0;
            else if (d < -180.0) d += 360.0;
            return Linear(x1, a1, x2, a1 + d, x);
        }
    }
}
