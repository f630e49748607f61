using System;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    /// <summary>
    /// A point in 3D space, wrapped as a geometric object.
    /// </summary>
    public class CmVertex : CmCurve3d
    {
        #region Member variables

        private Point3D _Vertex;
        
        public Point3D Vertex
        { 
            get { return _Vertex; }
        }

        #endregion // Member variables

        #region Constructors

        public CmVertex(CmVertex other)
            : base(other)
        {
            _Vertex = other._Vertex;
        }

        public CmVertex(Point3D point)
        {
            _Vertex = point;
        }

        #endregion

        #region CmParametricObject interface

        public override bool IsClosed
        {
            get
            {   // Vertices have no parametrization
                //          (see constructor and other methods)
                //          and are assumed to be not closed.
                return false;
            }
        }
        /// <summary>
        /// Every parameter maps to the vertex, so code that samples points still works. EvalPoint
        /// and the end-point getters throw instead.
        /// </summary>
        public override Point3D PointAt(double u)
        {
            // This obj does not support parametrization. But since
            //   there is no other way to have this done, we will return the position of the 
            //   vertex obj for any parameter.
            return _Vertex;
        }
        
        protected override Point3D EvalPoint(double param)
        {
            throw new NotSupportedException();
        }

        public override Point3D GetStartPoint()
        {
            throw new NotSupportedException();
        }

        public override Point3D GetEndPoint()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region CmGeometricObj interface

        public override void TransformBy(CmTransform transform)
        {
            // Only the position changes; a point has no size to scale.
            _Vertex = transform * _Vertex;
            _BoundingBox = null;
        }

        /// <summary>
        /// The box degenerates to the single point. Every call returns a copy of the cached
        /// instance.
        /// </summary>
        public override bool GetBoundingBox(out CmBbox3d pBox)
        {
            // Check the cached bounding box
            if (_BoundingBox != null)
            {
                pBox = new CmBbox3d(_BoundingBox);
                return true;
            }

            // Calculate the bounding box
            pBox = new CmBbox3d();
            pBox.Add(_Vertex);

            // Cache the calculation
            _BoundingBox = new CmBbox3d(pBox);

            return true;
        }
        #endregion // CmGeometricObj interface

        #region CmApproximateSurface interface

        public override bool GetSignedDistanceToSurface(
            ref Point3D rPoint,
            out double rDistance,
            double distSqrCutoff)
        {
            // Calculate the difference vector from our point to the given point
            Vector3D diffVec = rPoint - _Vertex;

            // Calculate the distance, in a somewhat roundabout way
            double const_param = diffVec.LengthSquared;

            // The result is never negative and is capped at the square root of distSqrCutoff; e.g.
            // a point 3 away with cutoff 4 gives 2.
            rDistance = const_param < distSqrCutoff ?
                Math.Sqrt(const_param) :
                Math.Sqrt(distSqrCutoff);

            return true;
        }

        #endregion // CmApproximateSurface interface
    }
}
