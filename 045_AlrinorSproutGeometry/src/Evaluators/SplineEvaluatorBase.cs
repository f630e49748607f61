/*
 * Abstract base for spline evaluators that holds a Smoothness value, set to 64 by the constructor,
 * and declares the sampling contract. Subclasses decide what Smoothness means; the NURBS evaluator
 * uses it as samples per control point interval.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using System.Collections.Generic;

namespace Alrinor.Sprout.Geometry.Evaluators
{
    public abstract class SplineEvaluatorBase : IShapeEvaluator
    {
        #region fields

        protected const int DefaultSmoothness = 64;

        private double smoothness;

        #endregion fields

        #region constructors

        protected SplineEvaluatorBase()
        {
            // Goes through the virtual setter, so an override runs before the subclass constructor
            // body.
            Smoothness = DefaultSmoothness;
        }

        #endregion constructors

        #region properties

        public abstract int PointCount { get; }

        public virtual double Smoothness
        {
            get => smoothness;

            // There is no range check here; subclasses that need one override the setter.
            set => smoothness = value;
        }

        #endregion properties

        #region methods

        public abstract void Evaluate(double parameter, out Vector3D point);

        public abstract IEnumerable<IPoint3> Evaluate();

        public abstract void Evaluate(ICollection<IPoint3> points);

        #endregion methods
    }
}
