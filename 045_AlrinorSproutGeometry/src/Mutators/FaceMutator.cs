/*
 * Base for mutators that edit faces. The constructor rejects any non-null shape that isn't a face.
 * Every point edit and every close returns Invalid, and closing is never offered, unless a
 * subclass overrides them.
 */
namespace Alrinor.Sprout.Geometry.Mutators
{
    using System;
    using Alrinor.Sprout.Geometry.Contracts;

    public abstract class FaceMutator : ShapeMutator
    {
        protected FaceMutator(IShape shape, ShapeMutator previous, DimensionKind dimension = DimensionKind.XYZ)
            : base(shape, previous, dimension)
        {
            if (shape != null && !(shape is IFace))
            {
                throw new ArgumentException("shape must be a face", nameof(shape));
            }
        }

        public override bool CanCloseShape => false;

        public override ShapeMutator AppendPoint(IPoint3 point)
        {
            return Invalid;
        }

        public override ShapeMutator PrependPoint(IPoint3 point)
        {
            return Invalid;
        }

        public override ShapeMutator InsertPoint(IPoint3 point)
        {
            return Invalid;
        }

        public override ShapeMutator CloseShape()
        {
            return Invalid;
        }
    }
}
