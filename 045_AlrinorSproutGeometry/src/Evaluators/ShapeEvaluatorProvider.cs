/*
 * Hands out an evaluator for a shape through a replaceable global factory. The static constructor
 * installs the default type-matching factory. SetProvider swaps it for every later GetEvaluator
 * call, and GetEvaluator forwards to whichever one is current.
 */
using System;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry.Evaluators
{
    public static class ShapeEvaluatorProvider
    {
        private static Func<IShape, IShapeEvaluator> currentProvider;

        static ShapeEvaluatorProvider()
        {
            currentProvider = DefaultProvider;
        }

        public static IShapeEvaluator GetEvaluator(IShape shape)
        {
            return currentProvider(shape);
        }

        public static void SetProvider(Func<IShape, IShapeEvaluator> provider)
        {
            // Replaces the factory for all callers; the default is private, so it can only be
            // restored by passing an equivalent function.
            currentProvider = provider;
        }

        private static IShapeEvaluator DefaultProvider(IShape shape)
        {
            if (shape == null)
            {
                throw new ArgumentNullException(StringLiterals.ParameterShape);
            }
            // Tests run in this order and the first match wins, so a shape passing several tests
            // gets the earlier evaluator; arcs and elliptical arcs share ArcEvaluator, circles and
            // ellipses share CircularEvaluator.
            if (shape is ArcBase)
            {
                return new ArcEvaluator(shape as ArcBase);
            }
            if (shape is NURBSpline)
            {
                return new NURBSplineEvaluator(shape as NURBSpline);
            }
            if (shape is Spline)
            {
                return new SplineEvaluator(shape as Spline);
            }
            if (shape is EllipticalArc)
            {
                return new ArcEvaluator(shape as EllipticalArc);
            }
            if (shape is Clothoid)
            {
                return new ClothoidEvaluator(shape as Clothoid);
            }
            if (shape is Bloss)
            {
                return new BlossEvaluator(shape as Bloss);
            }
            if (shape is CubicParabola)
            {
                return new CubicParabolaEvaluator(shape as CubicParabola);
            }
            if (shape is Parabola)
            {
                return new ParabolaEvaluator(shape as Parabola);
            }
            if (shape is Circle)
            {
                return new CircularEvaluator(shape as Circle);
            }
            if (shape is Ellipse)
            {
                return new CircularEvaluator(shape as Ellipse);
            }
            // Unmatched shape types yield null rather than an exception.
            return null;
        }
    }
}
