using System;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    public class CmTorus : CmSurface
    {
        #region Properties

        /// <summary>
        /// Minor radius of the torus.  This is the radius of each circle.
        /// </summary>
        private Double _MinorRadius;
        public Double MinorRadius
        {
            get { return _MinorRadius; }
        }


        /// <summary>
        /// Major of the torus.  This is the radius of the circle.
        /// </summary>
        private Double _MajorRadius;
        public Double MajorRadius
        {
            get { return _MajorRadius; }
        }


        /// <summary>
        /// The number of "Miter" circles that make up a torus.  This defines the number
        /// of segments in each minor circle.
        /// This is only required if the torus is to be converted into a mesh.
        /// </summary>
        private readonly Int32 _MiterCount;

        public Int32 MiterCount
        {
            get { return _MiterCount; }
        }

        public Vector3D RefXAxis
        {
            get { return XAxis; }
        }

        private Vector3D RefYAxis
        {
            get { return YAxis; }
        }

        #endregion Properties

        #region Constructors

        public CmTorus(CmTorus other) : base(other)
        {
            _MinorRadius = other._MinorRadius;
            _MajorRadius = other._MajorRadius;
            _MiterCount = other._MiterCount;
        }

        public CmTorus(Point3D origin, Quaternion rotation, Double minorRadius, Double majorRadius, Int32 miterCount)
            : base(origin, rotation)
        {
            _MinorRadius = minorRadius;
            _MajorRadius = majorRadius;
            _MiterCount = miterCount;
        }

        #endregion Constructors


        #region Operations

        /// <summary>
        /// Apply a CmTransform to the torus.  
        /// Important Note: Torus cannot be scaled along different axes.
        /// This is because the torus can't be represented as a polynomial after scaling
        /// </summary>
        public override void TransformBy(CmTransform transform)
        {
            base.TransformBy(transform);
            Double scale = transform.Scale;
            _MajorRadius *= scale;
            _MinorRadius *= scale;
        }

        /// <summary>
        /// Get the axis-aligned bounding box of the torus.
        /// </summary>
        public override Boolean GetBoundingBox(out CmBbox3d rBbox)
        {
            if (_BoundingBox != null)
            {
                rBbox = new CmBbox3d(_BoundingBox);
                return true;
            }

            Vector3D xDir = RefXAxis;
            Vector3D yDir = RefYAxis;
            Vector3D zDir = ZAxis;
            Point3D center = Origin;

            //For each dimension, compute the extra length that need to be added
            //for the torus.
            Vector3D LengthForMajor = new Vector3D();
            Vector3D LengthForMinor = new Vector3D();

            rBbox = new CmBbox3d();
            for (Int32 ind = 0; ind < 3; ind++)
            {
                // Along world axis ind the central ring reaches MajorRadius times the length of
                // that axis's components in the ring plane; e.g. a ring in the world XY plane
                // gives MajorRadius in X and Y and 0 in Z.
                LengthForMajor[ind] = _MajorRadius * System.Math.Sqrt(xDir[ind] * xDir[ind] + yDir[ind] * yDir[ind]);
                // The tube widens every axis by the full minor radius, so the box is tight.
                LengthForMinor[ind] = LengthForMajor[ind] + _MinorRadius;
            }

            //Based on the length, the torus is bounded in a cuboid formed by all the locations
            //minus and add the extra length.
            rBbox.Set(new[]
            {
                center - LengthForMinor,
                center + LengthForMinor
            });

            // The cached box must be reset by whatever changes the origin, rotation or radii.
            _BoundingBox = new CmBbox3d(rBbox);
            return true;
        }

        /// <summary>
        /// Get the signed distance to the surface of the torus.
        /// When the point is far away the cutoff distance is returned, otherwise the distance
        /// is accurately calculated in R-Z coordinate system.
        /// </summary>
        public override Boolean GetSignedDistanceToSurface(ref Point3D rPoint, out Double rDistance, Double distSqrCutoff)
        {
            Vector3D vecToCenter = rPoint - Origin;

            Double distSqr = vecToCenter.LengthSquared;
            // The cutoff is floored at 1 and compared with the distance itself, despite its
            // squared-sounding name.
            Double distcut = distSqrCutoff > 1 ? distSqrCutoff : 1;
            Double distxCut = distcut + _MajorRadius + _MinorRadius;

            //If the point is very far away from the torus, 
            //accurate computation is not necessary
            if (distSqr > distxCut * distxCut)
            {
                rDistance = distcut;
                return true;
            }

            Vector3D zDir = ZAxis;
            
            //Compute the location of the point on the R-Z coordinate system in the torus frame.
            Double kPoint = vecToCenter.Dot(zDir);
            Vector3D projectionPointInPlane = vecToCenter - kPoint * zDir;
            // rDist is the signed offset from the central ring in the torus plane; with kPoint it
            // gives the distance to the ring, minus the tube radius.
            Double rDist = projectionPointInPlane.Length - _MajorRadius;

            // Negative inside the tube, zero on it, positive outside.
            rDistance = System.Math.Sqrt(rDist * rDist + kPoint * kPoint) - _MinorRadius;
            return true;
        }

        #endregion Operations
    }
}
