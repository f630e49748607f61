using System;
using System.Diagnostics.CodeAnalysis;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

namespace SelviZa.CycloneModel.Geometry
{
	/// <summary>
	/// Tapered cylinder from Origin (Bottom, Radius1) to Top (Radius2) along ZAxis; Top may sit off
	/// the axis.
	/// </summary>
	public class CmReducer : CmCappableSurface
	{
		#region Public enums
		public enum ReducerType
		{
			None,
			Concentric,
			Eccentric,
		}
		#endregion

		#region Private data members
		/// <summary>
		/// First radius of the tapered cylinder
		/// </summary>
		double _Radius1;

		/// <summary>
		/// Second radius of the tapered cylinder
		/// </summary>
		double _Radius2;

		/// <summary>
		/// End - start distance
		/// </summary>
		double _Height;

		readonly ReducerType _RType;

		Point3D _Top;
		#endregion

		#region Public accessors
		public double Radius1 { get { return _Radius1; } }

		public double Radius2 { get { return _Radius2; } }

		public double Height { get { return _Height; } }

		public ReducerType RType { get { return _RType; } }

		public Point3D Bottom { get { return Origin; } }
		public Point3D Top { get { return _Top; } }

		public Vector3D Direction { get { return ZAxis; } }
		
		#endregion

		#region Constructors/Destructors
		public CmReducer(CmReducer other)
			:
			base(other)
		{
			_Radius1 = other._Radius1;
			_Radius2 = other._Radius2;
			_Height = other._Height;
			_RType = other._RType;
			_Top = other._Top;
		}

		/// <param name="direction">The cylinder direction</param>
		/// <param name="radius1">The earlier radius</param>
		/// <param name="radius2">The later radius</param>
		public CmReducer(Point3D bottom, Point3D top, Vector3D direction, 
			double radius1, double radius2)
		{
			_Radius1 = radius1;
			_Radius2 = radius2;
			Vector3D unitDir = direction.UnitVector();
			// Height is the projection of top minus bottom onto the direction, so it can be
			// negative when they point opposite ways.
			_Height = (top - bottom).Dot(unitDir);
			_Top = top;

			// ----------------------------------------
			// Check if the 2 cylinders are concentric
			// ----------------------------------------
			double normA = (bottom + _Height * unitDir - top).Length;
			// Eccentric is tested first: the offset equals Radius1 minus Radius2, so one side of
			// the two ends lines up; for example, radii 5 and 3 with offset 2.
			if (Math.Abs(normA - Math.Abs(_Radius1 - Radius2)) < Tolerances.Length)
				_RType = ReducerType.Eccentric;
			else if (Math.Abs(normA) < Tolerances.Length)
				_RType = ReducerType.Concentric;
			else
				_RType = ReducerType.None;

			// --------------------
			// Set local Origin
			// --------------------
			Origin = bottom;

			// --------------------
			// Set local Z-Axis
			// --------------------
			if (unitDir.IsParallel((top - bottom).UnitVector()))
			{
				// normal pattern
				Vector3D XAxis = unitDir.PerpendicularVectorAligned();
				Vector3D YAxis = unitDir.Cross(XAxis);
				Rotation = new Quaternion(new Matrix3x3(XAxis, YAxis, unitDir).Transpose());
			}
			else
			{
				// twisted pattern
				Vector3D YAxis = unitDir.Cross(top - bottom).UnitVector();
				Vector3D XAxis = YAxis.Cross(unitDir);
				Rotation = new Quaternion(new Matrix3x3(XAxis, YAxis, unitDir).Transpose());
			}
		}
		#endregion

		#region CmReducer member implementations

		public override void TransformBy(CmTransform transform)
		{
			base.TransformBy(transform);
			double scale = transform.Scale;
			_Height *= scale;
			_Radius1 *= scale;
			_Radius2 *= scale;
			// Top is a stored point and must be moved here as well; the base transform moves only
			// Origin.
			_Top = transform * _Top;
		}

		protected override double GetCapRadius(int capInd)
		{
			if (capInd == 0)
				return Radius1;
			else if (capInd == 1)
				return Radius2;
			// Any index other than 0 or 1 returns -1 and has no cap.
			return -1;
		}

		protected override bool GetCapPlane(int capInd, out CmPlaneWBasis rPlane)
		{
			Point3D center;
			Vector3D normal;
			GetEndCenterAndNormal(capInd, out center, out normal);
			rPlane = new CmPlaneWBasis();
			rPlane.Set(center, normal);
			// PRQA S 3385 2
			// It's OK, indirect modificaiton throught setter.
			rPlane.SetFirstOrt(XAxis);
			return true;
		}

		private void GetEndCenterAndNormal(int endInd, out Point3D center, out Vector3D normal)
		{
			if (endInd == 0)
			{
				center = Origin;
				normal = -ZAxis;
			}
			else if (endInd == 1)
			{
				center = Top;
				normal = ZAxis;
			}
			else
			{
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Returns cylinder's enscribing bounding box.
		/// </summary>
		/// <param name="pBbox">Output bounding box.</param>
		/// <returns>True if operation is successful, otherwise false.</returns>
		public override bool GetBoundingBox(out CmBbox3d pBbox)
		{
			if (_BoundingBox != null)
			{
				pBbox = new CmBbox3d(_BoundingBox);
				return true; // updated geometry, but not transformed yet
			}
			pBbox = new CmBbox3d();
			Point3D[] corners = new Point3D[2];
			Vector3D X = XAxis;
			Vector3D Y = YAxis;
			// Bottom
			Point3D P = Origin;
			double r = Radius1;
			double span;
			for (int i = 0; i < 3; ++i)
			{
				// A circle of radius r spans r*sqrt(X[i]^2+Y[i]^2) along world axis i; for a
				// circle lying in the XY plane with r=2, that is 2 along world X and Y and 0 along
				// Z.
				span = r * Math.Sqrt(X[i] * X[i] + Y[i] * Y[i]);
				corners[0][i] = P[i] - span;
				corners[1][i] = P[i] + span;
			}
			pBbox.Set(corners);
			// Top
			P = Top;
			r = Radius2;
			for (int i = 0; i < 3; ++i)
			{
				span = r * Math.Sqrt(X[i] * X[i] + Y[i] * Y[i]);
				corners[0][i] = P[i] - span;
				corners[1][i] = P[i] + span;
			}
			pBbox.Add(corners[0]);
			pBbox.Add(corners[1]);

			CmBbox3d bboxCaps;
			// Cap geometry is added in case caps reach beyond the two end circles.
			if (GetBoundingBoxOfCaps(out bboxCaps))
			{
				pBbox.Add(bboxCaps);
			}

			// keep last computed bb to avoid re-calculation
			_BoundingBox = new CmBbox3d(pBbox);
			return true;
		}

		public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
		{
			// Approximated routine
			rDistance = (distSqrCutoff > 1) ? distSqrCutoff : 1;
			    
			Vector3D dif = rPoint - Origin;		
			double fct = dif.Dot(ZAxis);
			double ZBottom = fct;
			// fct is the axial height clamped to the reducer, while ZBottom keeps the unclamped
			// value for the inside tests.
			fct = Math.Min(Height, Math.Max(0, fct));
			
			// The slice centre is interpolated toward Top, so it follows an offset axis.
			var dcen = Origin + (Top - Origin) * (fct / Height);
			dif = rPoint - dcen;
			var oDif = dif - ZAxis * dif.Dot(ZAxis);
			double radius = RadiusAt(fct / Height);

			const double numericThreshold = 0;
			double oDifLength = oDif.Length;
			if( oDifLength > numericThreshold )
			{
				oDif = oDif.UnitVector();
				// The poles are the surface points on the two end circles in the point's radial
				// direction; the side distance is measured to the segment between them.
				Point3D pole1 = Origin + oDif * Radius1;
				Point3D pole2 = Top + oDif * Radius2;
				Vector3D dif1 = pole2 - pole1;
				double len2 = dif1.Length;
				// Divides by zero if the two poles coincide.
				dif1 /= len2;
				double fct1 = dif1.Dot(rPoint - pole1);
				fct1 = Math.Min(len2, Math.Max(0, fct1));
				var pole = pole1 + dif1 * fct1;
				rDistance = (rPoint - pole).Length;

				if( ZBottom <= Height && ZBottom >= 0 )
				{
					if( oDifLength < radius )
						rDistance = -rDistance;
					if( rDistance >= 0 ) 
						return true;
					// A point inside keeps the side distance only while the side is nearer than
					// either end plane; otherwise the cap is checked.
					if( -rDistance < Math.Min(Height - ZBottom, ZBottom) )
						return true;
				}
			}
			else if( ZBottom >= 0 && ZBottom <= Height )
			{
				// A point exactly on the axis takes the nearest of the side and the two ends, all
				// negative.
				rDistance = Math.Max(-radius, Math.Max(-ZBottom, ZBottom - Height));
			}
			// The cap nearer the clamped height is chosen and compared with the earlier result.
			int selection = (fct <= Height / 2.0) ? 0 : 1;
			double capDist;
			if (GetSignedDistanceToCap(selection, ref rPoint, out capDist, distSqrCutoff) && Math.Abs(capDist) < Math.Abs(rDistance))
			{
				rDistance = capDist;
				return true;
			}
			else
			{
				// When the cap does not win, the earlier distance is kept, and the result tells
				// whether that distance was computed.
				return oDifLength > numericThreshold || (ZBottom >= 0 && ZBottom <= Height);
			}			
		}
		
		/// <summary>
		/// vv is a fraction of Height: 0 gives Radius1 and 1 gives Radius2; values outside
		/// extrapolate.
		/// </summary>
		double RadiusAt(double vv)
		{
			// make radius linearly interpolated between Radius1 and Radius2
			return (1-vv) * Radius1 + vv * Radius2;
		}
		#endregion
	}
}
