using System;
using System.Collections.Generic;

using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.GeomAlgUtils;
using SelviZa.CycloneModel.GeomFacet;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    #region Base geometry class

    public abstract class CmGeometricObj
    {
        #region Public methods
        public abstract void TransformBy(CmTransform transform);
        public abstract bool GetBoundingBox(out CmBbox3d pBox);
        #endregion

        #region Public properties

        public CmAppearance Appearance { get { return _Appearance; } set { _Appearance = value; } }
        public int Level { get { return _Level; } set { _Level = value; } }
        #endregion

        #region Constructors
        protected CmGeometricObj()
        {
            _Appearance = new CmAppearance();
            // New objects get a default appearance and level 0.
            _Level = 0;
        }
       
        protected CmGeometricObj(CmGeometricObj other)
        {
            // The appearance is copied, so the clone does not share it with the source.
            _Appearance = new CmAppearance(other._Appearance);
            _Level = other._Level;
        }
        #endregion

        public CmGeometricObj Clone() 
        {
            // Each concrete type needs a public constructor taking an instance of its own type, or
            // Activator throws.
            return (CmGeometricObj)Activator.CreateInstance(GetType(), this);
        }

        public virtual bool GetRangeBox(out CmRectangularBox range)
        {
            CwTesselationSet testSet = CwTesselationSet.Create(this);

            // get all vertices
            List<Point3D> allVertices = new List<Point3D>(256);
            // Collects vertices from every surface tessellation level that matches the buffer
            // distance, so the box encloses them all.
            foreach (ICwTesselation tess in testSet.GetLodsMatching(TessellationType.Surfaces, DistMaxBuffer))
            {
                int vertexCount = tess.VertexCount;
                for (int i = 0; i < vertexCount; ++i)
                    allVertices.Add(tess.GetVertex(i));
            }

            // calculate and assign minimal volume
            CmExclusionVolume box = new CmExclusionVolume();
            // Fits a minimal oriented box to the vertices. Its frame supplies the rotation and
            // centre.
            box.Minimize(allVertices);

            Quaternion rotation = box.GetFrame().Quaternion;
            Vector3D position = box.GetFrame().Translation;

            Point3D translation = new Point3D(position.X, position.Y, position.Z);
            Vector3D dimensions = new Vector3D(box.Width, box.Height, box.Depth);
            range = new CmRectangularBox(translation, rotation, dimensions);

            return true;
        }

        /// <summary>
        /// Explodes the surface into its simple parts
        /// </summary>
        /// <returns></returns> An enumeration of simple surfaces that make up the object
        /// The default implementation returns an empty enumeration.
        /// This is overridden in classes that can explode.
        public virtual IEnumerable<CmGeometricObj> Explode()
        {
            // A new empty list, so callers may iterate safely when a type cannot be split.
            return new List<CmGeometricObj>();
        }

        public bool IsInterfering(double tolerance, Point3D point, out double distance)
        {
            distance = double.MaxValue;
            // The tolerance's magnitude plus a small buffer bounds the search. For example, a
            // tolerance of -0.01 gives 0.011.
            double distMax = Math.Abs(tolerance) + DistMaxBuffer;

            CmBbox3d box;
            if (!GetBoundingBox(out box))
                return false;

            // The box grows by distMax on every axis. Points outside it return false, leaving
            // distance at MaxValue.
            box.Inflate(new Vector3D(distMax));
            if (!box.Contains(point))
                return false;

            // The cutoff is passed squared, and the success flag is not checked, so the distance
            // the override writes is used as is.
            GetSignedDistanceToSurface(ref point, out distance, distMax * distMax);
            return (distance <= tolerance);
        }
        
        /// <summary>
        /// A function that calculates the signed distance to  the closest surface of the geometry.
        /// The distance value is positive, if the point is outside, negative if inside.
        /// </summary>
        /// <param name="rPoint">the global coordinate to calculate the distance from</param>
        /// <param name="rDistance">the calculated distance</param>
        public virtual bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance)
        {
            return GetSignedDistanceToSurface(ref rPoint, out rDistance, double.MaxValue);
        }

        /// <summary>
        /// A function that calculates the signed distance to  the closest surface of the geometry.
        /// The distance value is positive, if the point is outside, negative if inside.
        /// </summary>
        /// <param name="point">the global coordinate to calculate the distance from</param>
        /// <param name="distance">the calculated distance</param>
        /// <param name="distSqrCutOff">the square of the tolerance value. Optimization purpose only</param>
        public virtual bool GetSignedDistanceToSurface(ref Point3D point, out double distance, double distSqrCutOff)
        {
            // default implementation returns a point-in-nowhere
            distance = 0.0;
            // Returning false marks that no distance was computed.
            return false;
        }

        #region Member data
        private CmAppearance _Appearance;                       // the appearance of this geometry
        private int _Level;                                     // layer or level
        protected CmBbox3d _BoundingBox;                        // cached bounding box

        protected bool _Dirty = false;

        protected const double GeomParamTol = 0.000001;

        // Buffer distance used for tessellation lookups and interference tests.
        private const double DistMaxBuffer = 0.001; 
        #endregion;
    }
    #endregion
}
