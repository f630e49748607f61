/*
 * Defines a Bloss transition curve: a TransitionCurve whose point and direction evaluation is
 * delegated to BlossEvaluator using the shared Parameters. Instances are built from a start
 * tangent, from start and end points, or, via the factory, from an origin point. Reversal rebuilds
 * the curve from its end.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;

    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;

    [Serializable]
    public class Bloss : TransitionCurve<Bloss.BlossData>
    {
        public Bloss(
            Vector3D normal,
            IPoint3 start,
            Vector3D tangentIn,
            double radiusIn,
            double radiusOut,
            double length,
            DimensionKind dimension = DimensionKind.XYZ)
            : base(normal, start, tangentIn, radiusIn, radiusOut, length, dimension)
        {
        }

        public Bloss(
            Vector3D normal,
            IPoint3 start,
            IPoint3 end,
            double radiusIn,
            double radiusOut,
            double length,
            DimensionKind dimension = DimensionKind.XYZ)
            : base(normal, start, end, radiusIn, radiusOut, length, dimension)
        {
        }

        /// <summary>
        /// Leaves the curve uninitialized; it is used only by CreateFromOrigin, which initializes
        /// it right after construction.
        /// </summary>
        private Bloss(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
        }

        /// <summary>
        /// Rejects a zero normal, a null origin, a negative length or a zero tangent before
        /// initializing; zero length passes.
        /// </summary>
        public static Bloss CreateFromOrigin(
            Vector3D normal,
            IPoint3 originPoint,
            Vector3D tangentInAtOrigin,
            double radiusIn,
            double radiusOut,
            double length,
            DimensionKind dimension = DimensionKind.XYZ)
        {
            if (normal.Equals(Vector3D.Zero))
            {
                throw new ArgumentException(nameof(normal));
            }

            if (originPoint == null)
            {
                throw new ArgumentNullException(nameof(originPoint));
            }

            if (length < 0)
            {
                throw new ArgumentException();
            }

            if (tangentInAtOrigin.Equals(Vector3D.Zero))
            {
                throw new ArgumentException(nameof(tangentInAtOrigin));
            }

            var ret = new Bloss(dimension);
            ret.InitializeFromOrigin(normal, originPoint, tangentInAtOrigin, radiusIn, radiusOut, length);
            return ret;
        }

        public override ICurve GetReversed()
        {
            switch (this.GetConstructionInfo())
            {
                case TransitionCurve.ConstructionInfo.StartTangentIn:
                    // Running backwards starts at End with the reversed out-tangent, swaps the
                    // radii and negates them, because the turning direction flips when traversal
                    // reverses.
                    return new Bloss(
                        this.Normal,
                        this.End,
                        -this.Parameters.TangentOut,
                        -this.Parameters.RadiusOut,
                        -this.Parameters.RadiusIn,
                        this.Length,
                        this.Dimension);

                case TransitionCurve.ConstructionInfo.StartEnd:
                    // The same swap and negation of the radii applies when the curve was built
                    // from its two endpoints.
                    return new Bloss(
                        this.Normal,
                        this.End,
                        this.Start,
                        -this.Parameters.RadiusOut,
                        -this.Parameters.RadiusIn,
                        this.Length,
                        this.Dimension);

                default:
                    // Any other construction kind, such as one built from an origin, yields null
                    // instead of a reversed curve.
                    return null;
            }
        }

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitBloss(this);
        }

        protected override double DirectionAtLength(double length)
        {
            return Evaluators.BlossEvaluator.DirectionAtLength(this.Parameters, length);
        }

        protected override void Evaluate(double length, out Vector3D pt)
        {
            Evaluators.BlossEvaluator.Evaluate(this.Parameters, length, out pt);
        }

        /// <summary>
        /// BlossData adds no fields beyond the base data, so there is nothing extra to set up.
        /// </summary>
        protected override void InitializeData(Bloss.BlossData curveData)
        {
            // noop
        }

        [Serializable]
        public sealed class BlossData : TransitionCurve.TransitionCurveData
        {
        }
    }
}
