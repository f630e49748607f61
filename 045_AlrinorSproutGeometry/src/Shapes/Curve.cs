/*
 * Abstract base for curve shapes that leaves geometry such as end points, lengths, tangents,
 * point-at-length lookup and reversal to subclasses. It also holds a serialized list of offset
 * vectors. IsClosed is the only logic here: it combines the subclass's start and end points with
 * the construction vertices and the Dimension and MaximumError inherited from Shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    [Serializable]
    public abstract class Curve : Shape, ICurve
    {
        /// <summary>
        /// Serialized under the data member name "1"; nothing here initializes it, so Offsets and
        /// GetOffsets return null until it is assigned.
        /// </summary>
        [DataMember(Name = "1")]
        private IList<Vector3D> offsets;

        public abstract IPoint3 GetEndPoint();

        public abstract double GetLength();

        public abstract double GetLength(DimensionKind dimensionKind);

        public IList<Vector3D> Offsets
        {
            get
            {
                return offsets;
            }

            set
            {
                // Stores the caller's list itself rather than a copy, so later edits to that list
                // show through Offsets.
                offsets = value;
            }
        }

        /// <inheritdoc />
        public IEnumerable<Vector3D> GetOffsets()
        {
            return offsets;
        }

        public abstract IEnumerable<LineSegment> GetLineSegments();

        public abstract IPoint3 GetPointAtLength(double length);

        public abstract IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind);

        public abstract IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent);

        public abstract IPoint3 GetStartPoint();

        public virtual bool IsClosed
        {
            get
            {
                // Materialized once so the emptiness check and Segment3.Sequence see the same
                // vertices.
                var thisPoints = GetConstructionVertices().ToList();
                // A curve without construction vertices is never closed, and its start and end
                // points are not consulted.
                if (thisPoints.Count == 0)
                {
                    return false;
                }

                IPoint3 startPoint = GetStartPoint();
                IPoint3 endPoint = GetEndPoint();
                // Closed needs both ends non-null and almost equal within MaximumError in this
                // shape's Dimension, plus at least one segment of positive squared length from
                // Segment3.Sequence over the vertices, so a curve whose segments all have zero
                // length is not closed.
                return startPoint != null && endPoint != null && Point3.AlmostEqual(Dimension, startPoint, endPoint, MaximumError) &&
                       Segment3.Sequence(thisPoints).Any(l => l.LengthSquared > 0);
            }
        }

        public abstract Vector3D GetTangentAtLength(double length);

        public abstract Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind);

        public abstract Vector3D GetTangentIn();

        public abstract Vector3D GetTangentOut();

        public abstract ICurve GetReversed();

        /// <inheritdoc />
        public abstract IEnumerable<IPoint3> GetVertices();

        /// <inheritdoc />
        protected Curve(DimensionKind dimension)
            : base(dimension)
        {
        }
    }
}
