using System;
using Caliburn.Micro;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    /// <summary>
    /// Represents the curve fit point view model.
    /// </summary>
    public sealed class CurveFitPointViewModel : PropertyChangedBase
    {
        private readonly CurveFitPoint curveFitPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveFitPointViewModel"/> class.
        /// </summary>
        /// <param name="curveFitPoint">The CurveFitPoint.</param>
        public CurveFitPointViewModel(CurveFitPoint curveFitPoint)
        {
            this.curveFitPoint = curveFitPoint ?? throw new ArgumentNullException("curveFitPoint");
        }

        /// <summary>
        /// Gets the curve fit point.
        /// </summary>
        /// <value>The curve fit point.</value>
        public CurveFitPoint CurveFitPoint
        {
            get { return curveFitPoint; }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <value>The position.</value>
        public double Position
        {
            get { return CurveFitPoint.Position; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public double Value
        {
            get { return CurveFitPoint.Value; }
            set
            {
                // Values within MathPrecision tolerance are ignored, so binding round-trips do not
                // raise spurious changes.
                if (MathPrecision.AlmostEqual(CurveFitPoint.Value, value))
                    return;

                // The wrapped point is changed in place, so every holder of the same CurveFitPoint
                // sees the new value.
                CurveFitPoint.Value = value;
                NotifyOfPropertyChange("Value");
            }
        }
    }
}
