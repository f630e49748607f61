namespace Alrinor.Sprout.Geometry.Miniball
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Contracts;

    /// <summary>
    /// Point sets.
    /// </summary>
    internal static class PointSet
    {
        /// <summary>
        /// Creates a point set from two-dimensional points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>point set of type <see cref="IPointSet"/>.</returns>
        public static IPointSet Create(IEnumerable<IPoint2> points)
        {
            // Null throws here. An empty sequence is accepted and gives Size 0, and Subspan then
            // cannot be seeded because its start index would be out of range.
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            return new Point2Set(points);
        }

        /// <summary>
        /// Creates a point set from three-dimensional points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>point set of type <see cref="IPointSet"/>.</returns>
        public static IPointSet Create(IEnumerable<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            return new Point3Set(points);
        }

        /// <summary>
        /// Point2 sets.
        /// </summary>
        private sealed class Point2Set : IPointSet
        {
            /// <summary>
            /// The points.
            /// </summary>
            private readonly List<IPoint2> points;

            /// <summary>
            /// Initializes a new instance of the <see cref="Point2Set"/> class.
            /// </summary>
            /// <param name="points">The points.</param>
            public Point2Set(IEnumerable<IPoint2> points)
            {
                // ToList enumerates once and copies, so later changes to the caller's collection
                // do not show. Duplicates are kept as separate indices.
                this.points = points.ToList();
            }

            /// <summary>
            /// Coords the specified i.
            /// </summary>
            /// <param name="i">The i.</param>
            /// <param name="j">The j.</param>
            /// <returns>coordinate of type double.</returns>
            public double Coord(int i, int j)
            {
                // Any axis other than 0 reads Y, so j is not range-checked. An i outside the list
                // throws ArgumentOutOfRangeException.
                switch (j)
                {
                    case 0:
                        return this.points[i].GetX();
                    default:
                        return this.points[i].GetY();
                }
            }

            /// <summary>
            /// Dimensions this instance.
            /// </summary>
            /// <returns>dimension of type int.</returns>
            public int Dimension()
            {
                // Fixed at 2. Subspan sizes its arrays from the dim it is given, not from this
                // value.
                return 2;
            }

            /// <summary>
            /// Sizes this instance.
            /// </summary>
            /// <returns>size of type int.</returns>
            public int Size()
            {
                // Counts every copied point, duplicates included. Subspan's membership array takes
                // this length.
                return this.points.Count;
            }
        }

        /// <summary>
        /// Point3 sets.
        /// </summary>
        private sealed class Point3Set : IPointSet
        {
            /// <summary>
            /// The points.
            /// </summary>
            private readonly List<IPoint3> points;

            /// <summary>
            /// Initializes a new instance of the <see cref="Point3Set"/> class.
            /// </summary>
            /// <param name="points">The points.</param>
            public Point3Set(IEnumerable<IPoint3> points)
            {
                this.points = points.ToList();
            }

            /// <summary>
            /// Coords the specified i.
            /// </summary>
            /// <param name="i">The i.</param>
            /// <param name="j">The j.</param>
            /// <returns>coordinate of type double.</returns>
            public double Coord(int i, int j)
            {
                // Axis 0 reads X and 1 reads Y. Any other value, negative ones included, reads Z.
                switch (j)
                {
                    case 0:
                        return this.points[i].GetX();
                    case 1:
                        return this.points[i].GetY();
                    default:
                        return this.points[i].GetZ();
                }
            }

            /// <summary>
            /// Dimensions this instance.
            /// </summary>
            /// <returns>dimension of type int.</returns>
            public int Dimension()
            {
                return 3;
            }

            /// <summary>
            /// Sizes this instance.
            /// </summary>
            /// <returns>size of type int.</returns>
            public int Size()
            {
                return this.points.Count;
            }
        }
    }
}
