/*
 * An abstract plane shape that always faces the Z axis, offers no construction vertices and
 * ignores point removal, leaving appearance, placement and ordering to subclasses.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;

    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;

    public abstract  class Sprite : PlaneShape, IComparable
    {

        public abstract Color Color { get; }

        protected Sprite(DimensionKind dimension)
            : base(dimension)
        {
        }

        public override Vector3D Normal
        {
            get { return Vector3D.UnitZ; }
        }

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // Yields an empty sequence, so callers enumerating vertices get nothing rather than
            // null.
            yield break;
        }

        public abstract IPoint2 InsertionPoint
        {
            get;
        }

        public abstract Rectangle2 SourceRectangle { get; }

        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // Returns this same instance whatever point or comparer is given.
            return this;
        }

        public abstract Type ValueType { get; }

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            // Double dispatch: the visitor's sprite handler gets this instance and its result is
            // returned.
            return visitor.VisitSprite(this);
        }

        public abstract int CompareTo(object obj);
        public abstract IPoint3 GetPosition(object param, out bool isWCS, out float rotation);
    }
}
