/*
 * Models a pipe tee: a main cylinder along the local Z axis, centred on Origin and Height long,
 * and a branch cylinder leaving Origin along the local X axis for BranchHeight. StartPoint,
 * EndPoint and BranchPoint are derived from Origin, the axes and the stored lengths, so changing
 * any of these moves all three. TransformBy scales the four lengths and clears the cached bounding
 * box, which GetBoundingBox rebuilds from the two uncapped cylinders returned by GetSurface.
 * GetSignedDistanceToSurface measures each cylinder on its own and then merges the two results as
 * a union.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    public class CmTee : CmCappableSurface
    {
        #region Properties
        private Double _Radius;
        public Double Radius
        {
            get { return _Radius; }
        }
        private Double _Height;
        public Double Height
        {
            get { return _Height; }
        }
        private Double _BranchRadius;
        public Double BranchRadius
        {
            get { return _BranchRadius; }
        }
        private Double _BranchHeight;
        public Double BranchHeight
        {
            get { return _BranchHeight; }
        }

        public Point3D StartPoint
        {
            get { return Origin - _Height / 2 * ZAxis; }
        }

        public Point3D EndPoint
        {
            get { return Origin + _Height / 2 * ZAxis; }
        }

        public Point3D BranchPoint
        {
            get { return Origin + _BranchHeight * XAxis; }
        }

        #endregion Properties
        
        #region Constructors


        public CmTee(CmTee other) : base(other)
        {
            _Radius = other._Radius;
            _Height = other._Height;
            _BranchRadius = other._BranchRadius;
            _BranchHeight = other._BranchHeight;

        }

        public CmTee(Point3D origin, Quaternion rotation, Double radius, Double branchRadius, Double height, Double branchHeight) : base(origin, rotation)
        {
            _Radius = radius;
            _BranchRadius = branchRadius;
            _Height = height;
            _BranchHeight = branchHeight;
        }

        /// <summary>
        /// Derives the frame from three points. Z is the start-to-end direction, Origin is the foot
        /// of the branch point on that line, and X points from there to the branch point. For
        /// example, start (0,0,0), end (0,0,4) and branch (3,0,2) give Z=(0,0,1), Origin (0,0,2),
        /// X=(1,0,0), Y=(0,1,0), Height 4 and BranchHeight 3. The branch point must lie off the
        /// start-end line so that X has a direction.
        /// </summary>
        public CmTee(Point3D start, Point3D end, Point3D branch, Double radius, Double branchRadius)
        {
                        
            // Define a local coordinate system where the Z vector is the extrusion vector
            Vector3D delta = end - start;
            Vector3D ZLocalAxis = delta.UnitVector();
            delta = branch - start;
            // This is the distance along the main axis from start to the branch point's
            // projection, and it places Origin there.
            Double dot = delta.Dot(ZLocalAxis);
            Point3D center = start + dot * ZLocalAxis;
            delta = branch - center;
            Vector3D XLocalAxis = delta.UnitVector();
            // Y is taken as Z cross X so that the three axes form a right-handed set.
            Vector3D YLocalAxis = ZLocalAxis.Cross(XLocalAxis);

            Rotation = new Quaternion((new Matrix3x3(XLocalAxis, YLocalAxis, ZLocalAxis)).Transpose());

            Origin = center;
            _Radius = radius;
            _BranchRadius = branchRadius;
            _Height = (end - start).Length;
            _BranchHeight = (branch - center).Length;
        }

        #endregion Constructors
        #region Operations

        public override void TransformBy(CmTransform transform)
        {
            base.TransformBy(transform);
            Double scale = transform.Scale;
            _Radius *= scale;
            _Height *= scale;
            _BranchRadius *= scale;
            _BranchHeight *= scale;
            // The cached box no longer fits the scaled and moved geometry, so it is dropped and
            // rebuilt on the next GetBoundingBox call.
            _BoundingBox = null;
        }

        public override IEnumerable<CmGeometricObj> Explode()
        {
            CmCylinder cylinder = new CmCylinder(StartPoint, EndPoint, Radius);
            // Only the main run carries the caps; the branch cylinder keeps its default caps.
            cylinder.Cap0 = Cap0;
            cylinder.Cap1 = Cap1;
            yield return cylinder;
            CmCylinder branch = new CmCylinder(Origin, BranchPoint, BranchRadius);
            yield return branch;
        }

        public override Boolean GetBoundingBox(out CmBbox3d pBbox)
        {
            // A copy of the cache is returned, so a caller that edits the box cannot change the
            // cached value.
            if (_BoundingBox != null)
            {
                pBbox = new CmBbox3d(_BoundingBox);
                return true;
            }

            Int32 surfaceCount = GetSurfaceCount();        
            pBbox = new CmBbox3d();
            for (Int32 index = 0; index < surfaceCount; index++)
            {
                CmSurface surface = GetSurface(index);
                if (surface != null)
                {
                    CmBbox3d bbox;
                    Boolean res = surface.GetBoundingBox(out bbox);
                    // If either part cannot give a box, the method returns no box at all rather
                    // than a partial one.
                    if (!res)
                    {
                        pBbox = null;
                        return false;
                    }
                    pBbox.Add(bbox);
                }
            }
            _BoundingBox = new CmBbox3d(pBbox);
            return true;
        }

        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out Double rDistance, Double distSqrCutoff)
        {
            // The result starts at the cutoff, held to at least 1, and each part is capped at that
            // value. A branch point below the junction (negative X projection) leaves xDist at the
            // cap.
            rDistance = distSqrCutoff > 1 ? distSqrCutoff : 1;
            Double xDist = rDistance;
            Vector3D center = rPoint - Origin;
            Double projection = center.Dot(XAxis);
            // The point lies beside the branch. Outside the wall, the radial gap is used. Inside,
            // the result is the nearer of the wall and the far end as a negative depth.
            if (projection <= BranchHeight && projection >= 0)
            {
                Vector3D toAxis = center - XAxis * projection;
                Double dist = toAxis.Length - BranchRadius;
                Double inH = BranchHeight - projection;
                if (dist >= 0)
                    xDist = System.Math.Min(xDist, dist);
                else if (-dist < inH)
                    xDist = System.Math.Min(xDist, dist);
                else
                    xDist = System.Math.Min(xDist, -inH);
            }
            else if (projection > BranchHeight)
            {
                Vector3D toAxis = center - XAxis * projection;                
                Double dist = toAxis.Length - BranchRadius;
                Double height = projection - BranchHeight;
                // Past the branch end, the distance is measured to the rim circle when the point
                // is radially outside, or to the end disc otherwise.
                xDist = System.Math.Min(xDist, ((dist > 0) ? System.Math.Sqrt(dist * dist + height * height) : height));
            }

            Double zDist = rDistance;
            projection = center.Dot(ZAxis);
            if (projection < -Height / 2)
            {
                Vector3D toAxis = center - ZAxis * projection;
                Double dist = toAxis.Length - Radius;
                Double height = -projection - Height / 2;
                zDist = System.Math.Min(zDist, ((dist > 0) ? System.Math.Sqrt(dist * dist + height * height) : height));
            }
            else if (projection > Height / 2)
            {
                Vector3D toAxis = center - ZAxis * projection;
                Double dist = toAxis.Length - Radius;
                Double height = projection - Height / 2;
                zDist = System.Math.Min(zDist, ((dist > 0) ? System.Math.Sqrt(dist * dist + height * height) : height));
            }
            else
            {
                Vector3D toAxis = center - ZAxis * projection;
                Double dist = toAxis.Length - Radius;
                // inH is the distance to the nearer end of the main run, whichever side of Origin
                // the point lies on.
                Double inH = projection > 0 ? Height / 2 - projection : Height / 2 + projection;
                if (dist >= 0)
                    zDist = System.Math.Min(zDist, dist);
                else if (-dist < inH)
                    zDist = System.Math.Min(zDist, dist);
                else
                    zDist = System.Math.Min(zDist, -inH);
            }

            // The two parts are merged as a union. If either part is negative, the result is
            // negative; if both are negative, the shallower depth wins. For example, with Radius
            // 1, BranchRadius 0.5, BranchHeight 3 and Height 4, the point Origin+2·X gives xDist
            // -0.5 and zDist 1, so the result is -0.5.
            if (zDist >= 0)
            {
                rDistance = xDist >= 0 ? System.Math.Min(zDist, xDist) : xDist;
            }
            else
            {
                rDistance = xDist >= 0 ? zDist : System.Math.Max(zDist, xDist);
            }
            return true;
        }

        #endregion Operations
        #region Helper Methods

        private CmSurface GetSurface(Int32 ind)
        {
            if (ind == 0)
            {
                // The main cylinder is centred on Origin, because GetAxisPoint(0) sits half a
                // Height before the midpoint.
                CmCylinder cyl = new CmCylinder(Radius, Height, GetAxisPoint(0), ZAxis, CmCappableSurface.CapType.None);
                return cyl;
            }
            else if (ind == 1)
            {
                CmCylinder cyl = new CmCylinder(BranchRadius, BranchHeight, GetAxisPoint(.5), XAxis, CmCappableSurface.CapType.None);
                return cyl;
            }
            else
                return null;

        }

        private static Int32 GetSurfaceCount()
        {
            return 2;
        }

        private Point3D GetAxisPoint(Double proportion)
        {
            // Proportion 0 maps to StartPoint, .5 to Origin and 1 to EndPoint.
            if (proportion == .5)
                return Origin;
            else
                return Origin + (proportion - .5) * Height * ZAxis;
        }


        #endregion Helper Methods

    }
}
