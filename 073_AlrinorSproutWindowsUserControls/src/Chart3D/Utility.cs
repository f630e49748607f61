/*
 * Builds a 4x4 rotation matrix from an elevation and an azimuth given in degrees.
 */
using System.Windows.Media.Media3D;

namespace Alrinor.Sprout.Windows.UserControls.Chart3D
{
	public  class Utility
	{
		public static Matrix3D AzimuthElevation(double elevation, double azimuth)
		{
			// Out-of-range angles are clamped rather than rejected: elevation to [-90, 90] and
			// azimuth to [-180, 180], so an elevation of 120 becomes 90.
			if (elevation > 90.0)
			{
				elevation = 90.0;
			}
			else if (elevation < -90.0)
			{
				elevation = -90.0;
			}
			if (azimuth > 180.0)
			{
				azimuth = 180.0;
			}
			else if (azimuth < -180.0)
			{
				azimuth = -180.0;
			}
			// Converts degrees to radians, so 90 becomes about 1.5708.
			elevation = elevation * 3.1415926535897931 / 180.0;
			azimuth = azimuth * 3.1415926535897931 / 180.0;
			double num = global::System.Math.Cos(elevation);
			double num2 = global::System.Math.Sin(azimuth);
			double num3 = global::System.Math.Cos(azimuth);
			double num4 = global::System.Math.Sin(elevation);
			// At elevation 0 and azimuth 0, the rows are (1,0,0,0), (0,0,-1,0), (0,1,0,0) and
			// (0,0,0,1).
			return new Matrix3D(num3, (0.0 - num4) * num2, num * num2, 0.0, num2, num4 * num3, (0.0 - num) * num3, 0.0, 0.0, num, num4, 0.0, 0.0, 0.0, 0.0, 1.0);
		}
	}
}
