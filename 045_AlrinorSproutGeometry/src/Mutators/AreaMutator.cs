/*
 * Edits a filled area by driving a line-based curve mutator for its boundary. Each resulting
 * boundary mutator is wrapped in a new area mutator that links back to this one. Reference and
 * insertion state are read and written on the boundary, so the area and its boundary share them.
 * Edits that don't yield a curve mutator return Invalid.
 */
namespace Alrinor.Sprout.Geometry.Mutators
{
    using System.Linq;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;

    public partial class AreaMutator : FaceMutator
    {
        private readonly CurveMutator curve;

        public AreaMutator(DimensionKind dimension = DimensionKind.XYZ)
            : this((IShape)null, null, dimension)
        {
        }

        public AreaMutator(IShape shape, ShapeMutator previous, DimensionKind dimension = DimensionKind.XYZ)
            : base(shape, previous, dimension)
        {
            // A polygon contributes its first outer boundary, and First throws if there is none. A
            // shape that is itself a curve overrides that choice, and any other shape leaves the
            // boundary curve null.
            ICurve curveShape = null;

            if (shape is Polygon polygon)
            {
                curveShape = polygon.OuterBoundaries.First();
            }

            if (shape is ICurve curve)
            {
                curveShape = curve;
            }

            // The boundary mutator gets no previous mutator, so its own history starts here.
            this.curve = new LineMutator(curveShape, null, dimension);
        }

        public override MutationReference Reference
        {
            get => BoundaryMutator.Reference;

            set => BoundaryMutator.Reference = value;
        }

        public override int InsertionIndex
        {
            get => BoundaryMutator.InsertionIndex;

            set => BoundaryMutator.InsertionIndex = value;
        }

        public override int InsertionCurveIndex
        {
            get => BoundaryMutator.InsertionCurveIndex;

            set => BoundaryMutator.InsertionCurveIndex = value;
        }

        public override bool CanFinish
        {
            get
            {
                if (!BoundaryMutator.IsValid)
                {
                    return false;
                }

                // An area needs at least three construction vertices, one more than a curve: two
                // vertices give false and three give true.
                return BoundaryMutator.Shape.GetConstructionVertices().Skip(2).Any();
            }
        }

        public override bool IsDegeneratedShape => BoundaryMutator.IsDegeneratedShape;

        public override bool CanCloseShape => BoundaryMutator.CanCloseShape;

        public CurveMutator BoundaryMutator => curve;

        public override ShapeMutator InsertPoint(IPoint3 point) =>
            BoundaryMutator.InsertPoint(point) is CurveMutator mutator ? new AreaMutator(mutator, this, Dimension) : Invalid;

        /// <summary>
        /// Unlike the other edits, a closed boundary is wrapped only when it is valid.
        /// </summary>
        public override ShapeMutator CloseShape() =>
            BoundaryMutator.CloseShape() is CurveMutator mutator && mutator.IsValid ? new AreaMutator(mutator, this, Dimension) : Invalid;

        public override ShapeMutator PrependPoint(IPoint3 point) =>
            BoundaryMutator.PrependPoint(point) is CurveMutator mutator ? new AreaMutator(mutator, this, Dimension) : Invalid;

        public override IPoint3 GetEndPoint() => BoundaryMutator.GetEndPoint();

        public override IPoint3 GetStartPoint() => BoundaryMutator.GetStartPoint();

        public override ShapeMutator AppendPoint(IPoint3 point) =>
            BoundaryMutator.AppendPoint(point) is CurveMutator mutator ? new AreaMutator(mutator, this, Dimension) : Invalid;

        /// <summary>
        /// Turns a boundary curve into a polygon with the curve's dimension. Null gives null, a
        /// polyline is passed whole, and any other curve becomes a one-curve boundary list.
        /// </summary>
        private static Polygon AsFace(ICurve boundaryCurve)
        {
            if (boundaryCurve == null)
            {
                return null;
            }

            if (boundaryCurve is Polyline polyline)
            {
                return new Polygon(polyline, boundaryCurve.GetDimension());
            }

            return new Polygon(new[] { boundaryCurve }, boundaryCurve.GetDimension());
        }
    }
}
