/*
 * Holds a spherical coordinate as two angles and a radius, and converts it to a Cartesian Point3D
 * either one point at a time or across a whole list. A radius of double.MinValue marks a point as
 * invalid. Conversion maps an invalid point to Point3D.InvalidPoint, and the equality operators
 * treat any two invalid points as equal whatever their angles.
 */
namespace SelviZa.LinearAlgebra
{
	using System.Collections.Generic;

	public struct PolarPoint
	{
		public PolarPoint(double theta, double phi, double r)
		{
			_Theta = theta;
			_Phi = phi;
			_R = r;
		}

		private double _Theta;

		public double Theta
		{
			get { return _Theta; }
			set { _Theta = value; }
		}

		private double _Phi;

		public double Phi
		{
			get { return _Phi; }
			set { _Phi = value; }
		}

		private double _R;

		public double R
		{
			get { return _R; }
			set { _R = value; }
		}

		/// <summary>
		/// Only the radius is checked, so a point with a finite radius still counts as valid even
		/// when its angles are double.MinValue.
		/// </summary>
		public bool Valid
		{
			get { return !(_R == InvalidPoint._R); }
		}

		public Point3D ToCartesian()
		{
			if (!Valid)
			{
				return Point3D.InvalidPoint;
			}

			// A zero radius returns the origin directly and skips the trigonometric calls.
			if (_R == 0.0)
			{
				return Point3D.Origin;
			}
			else
			{
				// Phi is the elevation from the xy-plane, and Theta is measured from the y-axis
				// toward x. For example, Theta 0, Phi 0, R 2 gives (0, 2, 0), and Phi π/2 puts the
				// point on the z-axis at height R.
				double cosphi = System.Math.Cos(_Phi);
				double x = _R * System.Math.Sin(_Theta) * cosphi;
				double y = _R * System.Math.Cos(_Theta) * cosphi;
				double z = _R * System.Math.Sin(_Phi);
           
				return new Point3D(x, y, z);
			}
		}

		/// <summary>
		/// Writes by index rather than adding, so destination must already hold at least
		/// source.Count elements.
		/// </summary>
		public static void ToCartesian(IList<PolarPoint> source, IList<Point3D> destination)
		{
			for (int i = 0; i < source.Count; i++)
			{
				destination[i] = source[i].ToCartesian();
			}
		}

		public static bool operator ==(PolarPoint point1, PolarPoint point2)
		{
			if (!point1.Valid)
			{
				return !point2.Valid;
			}
			else
			{
				if (point1._Theta == point2._Theta && point1._Phi == point2._Phi)
				{
					return point1._R == point2._R;
				}
				else
				{
					return false;
				}
			}
		}

		public static bool operator !=(PolarPoint point1, PolarPoint point2)
		{
			if (!point1.Valid && !point2.Valid)
			{
				return false;
			}
			else
			{
				if (point1._Theta == point2._Theta && point1._Phi == point2._Phi)
				{
					return point1._R != point2._R;
				}
				else
				{
					return true;
				}
			}
		}

		public override bool Equals(object obj)
		{
			if (obj is PolarPoint)
			{
				return this == (PolarPoint)obj;
			}

			return false;
		}

		public override string ToString()
		{
			return StringTable.PolarPointFormat(_Theta, _Phi, _R);
		}

		public static readonly PolarPoint Origin = new PolarPoint(0.0, 0.0, 0.0);
		public static readonly PolarPoint InvalidPoint = new PolarPoint(double.MinValue, double.MinValue, double.MinValue);
	}
}
