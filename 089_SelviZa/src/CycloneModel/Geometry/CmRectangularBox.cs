/*
 * Models an oriented box whose Origin is its center, with its X, Y and Z axes taken from Rotation
 * and its extent along them held in _Size. Each constructor builds the same state, either from a
 * center, axes and size or from corner points. The box acts as its own range box and produces a
 * CmRangeBox for clipping. The bounding box is computed from the eight corners and cached, and the
 * signed distance is taken in box-local coordinates, with the capped ends deciding whether the Z
 * faces count.
 */
using System;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

namespace SelviZa.CycloneModel.Geometry
{
	public class CmRectangularBox : CmCappableSurface
	{
		/// <summary>
		/// Holds the full edge lengths along the local X, Y and Z axes, which Depth, Width and
		/// Height read.
		/// </summary>
		private Vector3D _Size;

		#region Public accessors
		public double Depth { get { return Size.X; } }
		public double Width { get { return Size.Y; } }
		public double Height { get { return Size.Z; } }
		public Vector3D Size { get { return _Size; } }

        public Point3D[] Corners 
        { 
            get
            {
                // A new array is built on each call. Corners 0–3 lie on the −Z face and 4–7 on the
                // +Z face, in the same X/Y order.
                Point3D[] oPoints = new Point3D[8];

                var halfX = this._Size.X / 2d;
                var halfY = this._Size.Y / 2d;
                var halfZ = this._Size.Z / 2d;
                var xAxis = this.XAxis;
                var yAxis = this.YAxis;
                var zAxis = this.ZAxis;
                oPoints[0] = this.Origin - halfX * xAxis - halfY * yAxis - halfZ * zAxis;
                oPoints[1] = this.Origin + halfX * xAxis - halfY * yAxis - halfZ * zAxis;
                oPoints[2] = this.Origin + halfX * xAxis + halfY * yAxis - halfZ * zAxis;
                oPoints[3] = this.Origin - halfX * xAxis + halfY * yAxis - halfZ * zAxis;
                oPoints[4] = this.Origin - halfX * xAxis - halfY * yAxis + halfZ * zAxis;
                oPoints[5] = this.Origin + halfX * xAxis - halfY * yAxis + halfZ * zAxis;
                oPoints[6] = this.Origin + halfX * xAxis + halfY * yAxis + halfZ * zAxis;
                oPoints[7] = this.Origin - halfX * xAxis + halfY * yAxis + halfZ * zAxis;
                return oPoints;

            }
        }
		#endregion

		#region Constructors/Destructors
		public CmRectangularBox(CmRectangularBox other)
			:
			base(other)
		{
			_Size = other._Size;
		}

		public CmRectangularBox(Point3D origin, Quaternion rotation, Vector3D size)
			: base(origin, rotation)
		{
			_Size = size;
		}

		public CmRectangularBox(Point3D[] corners)
		{
			// Treats the vectors from corners[0] to corners[1], corners[2] and corners[3] as the
			// three box edges. Their lengths give the size, half their sum offset from corners[0]
			// gives the center, and their unit directions give the axes.
			var diag1 = corners[1] - corners[0];
			var diag2 = corners[2] - corners[0];
			var diag3 = corners[3] - corners[0];
			_Size = new Vector3D(diag1.Length, diag2.Length, diag3.Length);
			Origin = corners[0] + 0.5 * (diag1 + diag2 + diag3);

			diag1 = diag1.UnitVector();
			diag2 = diag2.UnitVector();
			diag3 = diag3.UnitVector();
			Rotation = new Quaternion(new Matrix3x3(diag1, diag2, diag3).Transpose());
		}

		/// <summary>
		/// Creates CmRectangularBox given central point, its interior axes and sizes.
		/// </summary>
		public CmRectangularBox(Point3D center, Vector3D size, Vector3D[] axes)
		{
			Origin = center;
			Rotation = new Quaternion(new Matrix3x3(axes[0], axes[1], axes[2]).Transpose());
			_Size = size;
		}

		public CmRectangularBox(Point3D center, Vector3D size, Vector3D zAxis)
		{
			Origin = center;
			Vector3D xAxis = zAxis.PerpendicularVectorAligned();
			Vector3D yAxis = zAxis.Cross(xAxis);
			Rotation = new Quaternion(new Matrix3x3(xAxis, yAxis, zAxis).Transpose());
			_Size = size;
		}
		#endregion

		#region CmRangeBox member implementations

		public override void TransformBy(CmTransform transform)
		{
			base.TransformBy(transform);		
			// Scales all three edge lengths by one scalar, while the base class moves the center
			// and orientation.
			_Size = transform.Scale * _Size;
		}

		/// <summary>
		/// Overrides base member. Since CmRangeBox is clipping so returned value is True.
		/// </summary>
		public override bool SupportClipping()
		{
			return true;
		}

		/// <summary>
		/// Overrides base member. Returns copy of itself as clipping box.
		/// </summary>
		public override ICmClipping GetClipping()
		{
			return new CmRangeBox(Origin, Size, Rotation);
		}

        /// <summary>
        /// Returns CmRectangularBox of this object.
        /// </summary>
        /// <returns>True.</returns>
        public override bool GetRangeBox(out CmRectangularBox range)
        {
            // Returns this instance itself, not a copy, so changes made through the result change
            // this box.
            range = this;
            return true;
        }

		/// <summary>
		/// Returns box' enscribing bounding box.
		/// </summary>
		/// <param name="pBbox">Output bounding box.</param>
		/// <returns>True if operation is successful, otherwise false.</returns>
		public override bool GetBoundingBox(out CmBbox3d pBbox)
		{
			// ------------------------------------------
			// check if computed once and return back 
			// ------------------------------------------
			if (_BoundingBox != null)
			{
				pBbox = new CmBbox3d(_BoundingBox);
				return true; // updated geometry, but not transformed yet
			}
            Point3D[] corners = Corners;
			// The eight rotated corners give the axis-aligned extent.
			pBbox = new CmBbox3d(corners.Length, corners);

			// keep last computed bb to avoid re-calculation
			_BoundingBox = new CmBbox3d(pBbox);
			return true;
		}

		public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
		{
			Point3D ptest = rPoint;
			Point3D org = Origin;
			double scale = 0.5;
			Vector3D size = Size;

			// Measures from the center of the −Z face, so local z runs from 0 at that face to
			// Height at the +Z face.
			Vector3D dif = ptest - (org - scale * size.Z * ZAxis);
			Point3D lp = new Point3D(dif.Dot(XAxis), dif.Dot(YAxis), dif.Dot(ZAxis));
			
			// dd and dw are positive distances outside the X and Y slabs and negative depths
			// inside them.
			double dd = (lp[0] > 0) ? lp[0] - Depth / 2 : -lp[0] - Depth / 2;
			double dw = (lp[1] > 0) ? lp[1] - Width / 2 : -lp[1] - Width / 2;
			double dh;
			// 0 means no default caps, 1 only cap 0 (the −Z face), 2 only cap 1 (the +Z face), and
			// 3 both.
			switch ((HasDefaultCapAt(0) ? 1 : 0) + (HasDefaultCapAt(1) ? 2 : 0))
			{
				case 0:
					// With no caps the Z faces never count, so the box acts as a prism that is
					// open along Z.
					dh = -1e20;
					break;
				case 1:
					dh = -lp[2];
					break;
				case 2:
					dh = lp[2] - Height;
					break;
				default:
					// Uses whichever Z face is nearer, split at half the height.
					dh = (lp[2] > Height / 2.0) ? lp[2] - Height : -lp[2];
					break;
			}

			

			double squareDist = 0;
			if (dd > 0) squareDist += dd * dd;
			if (dw > 0) squareDist += dw * dw;
			if (dh > 0) squareDist += dh * dh;

			// Inside, every term is at most zero, and the largest gives minus the distance to the
			// nearest face. Example: size (2,2,2) and local point (0.5, 0, 1.8) give dd = −0.5, dw
			// = −1 and dh = −0.2, so the result is −0.2.
			if (squareDist == 0)
			{
				rDistance = dd;
				if (rDistance < dw) rDistance = dw;
				if (rDistance < dh) rDistance = dh;
			}
			else
			{
				// Outside, only the positive terms add up. Example: local (2, 0, 1) in the same
				// box gives dd = 1, so the result is 1.
				rDistance = Math.Sqrt(squareDist);
			}
			return true;
		}
		#endregion
	}
}
