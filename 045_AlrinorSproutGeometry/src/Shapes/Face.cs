/*
 * Abstract base for surface shapes: area and perimeter (each with a default and a DimensionKind
 * overload), boundaries and triangulation are all left to subclasses.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using Contracts;

    [Serializable]
    public abstract class Face : Shape, IFace
    {
        /// <inheritdoc />
        public abstract double GetArea();

        /// <inheritdoc />
        public abstract double GetArea(DimensionKind dimensionKind);

        /// <inheritdoc />
        public abstract double GetPerimeter();

        /// <inheritdoc />
        public abstract double GetPerimeter(DimensionKind dimensionKind);

        /// <inheritdoc />
        public abstract IEnumerable<IBoundary> GetBoundaries();

        /// <inheritdoc />
        public FaceKind GetFaceKind()
        {
            // Not virtual, so every face returns Undefined whatever its subclass.
            return FaceKind.Undefined;
        }

        /// <inheritdoc />
        public abstract IEnumerable<Triangle> GetTriangles();

        /// <inheritdoc />
        protected Face(DimensionKind dimension)
            : base(dimension)
        {
        }
    }
}
