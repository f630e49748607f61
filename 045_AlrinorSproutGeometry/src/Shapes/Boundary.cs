namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Geometry.Contracts;

    /// <summary>
    ///   It is a boundary of other shape(eg.Place).
    /// </summary>
    [Serializable]
    public class Boundary : LineSegmentStrip, IBoundary
    {
        /// <summary>
        /// The boundary kind. 
        /// </summary>
        [DataMember(Name = "bk")]
        private BoundaryKind boundaryKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="Boundary"/> class. 
        /// </summary>
        /// <param name="dimension">
        /// The dimension of the shape.
        /// </param>
        public Boundary(DimensionKind dimension = DimensionKind.XYZ)
            : base(true, dimension) 
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Boundary"/> class. 
        /// </summary>
        /// <param name="points">
        /// The points.
        /// </param>
        /// <param name="boundaryKind">
        /// The boundary kind.
        /// </param>
        /// <param name="dimension">
        /// The dimension of the shape.
        /// </param>
        public Boundary(IEnumerable<IPoint3> points, BoundaryKind boundaryKind, DimensionKind dimension = DimensionKind.XYZ)
            : base(points, true, dimension)
        {
            // The parameterless constructor leaves boundaryKind at the enum default.
            this.boundaryKind = boundaryKind;
        }

        /// <summary>
        ///   Gets or sets the boundary kind.
        /// </summary>
        public BoundaryKind BoundaryKind
        {
            get
            {
                return this.boundaryKind;
            }

            set
            {
                this.boundaryKind = value;
            }
        }

        /// <summary>
        /// Determines whether the specified point is inside the boundary.
        /// </summary>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <returns>
        ///   <c>true</c> if the specified point is inside of the boundary; otherwise, <c>false</c>. 
        /// </returns>
        public bool IsInside(IPoint2 point)
        {
            // Null is rejected up front because the ray test below reads both coordinates.
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            var polyX = point.GetX();
            var polyY = point.GetY();
            var result = false;
            var points = this.Points;
            // The loop runs zero times for an empty point list, so an empty boundary contains
            // nothing.
            var length = points.Count;
            double slope;

            for (int i = 0; i < length; i++)
            {
                // The modulo wraps the last vertex back to the first, closing the ring without a
                // repeated end point.
                int j = (i + 1) % length;
                double xi = points[i].GetX();
                double yi = points[i].GetY();
                double xj = points[j].GetX();
                double yj = points[j].GetY();

                // The edge counts only if it straddles the point's Y, half-open so a vertex
                // exactly at that Y counts once. This also keeps yj - yi nonzero below, so
                // horizontal edges never divide.
                bool c1 = (yi > polyY && yj <= polyY) || (yi <= polyY && yj > polyY);
                if (c1)
                {
                    slope = (polyY - yi) / (yj - yi);
                    // Each crossing to the right of the point toggles the result (even-odd rule).
                    // Example: edge (0,0) to (2,2) at point (0.5,1) crosses at x = 1, which is
                    // greater than 0.5, so it toggles.
                    result = result ^ (polyX < (xi + (slope * (xj - xi))));
                }
            }
            return result;
        }
    }
}
