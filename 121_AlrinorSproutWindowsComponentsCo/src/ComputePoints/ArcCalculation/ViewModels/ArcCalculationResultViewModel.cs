namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Interactivity.Cogo;
    using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// ArcCalculationResult view model
    /// This ViewModel is the base for all arc calculation results
    /// </summary>
    public class ArcCalculationResultViewModel : ComputePointResultViewModel
    {
        private readonly double arcLength;
        private readonly double radius;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcCalculationResultViewModel"/> class.
        /// </summary>
        public ArcCalculationResultViewModel(
            IDocumentContext documentContext,
            ICogoPointResult pointResult,
            ShapeManager shapeManager,
            ICogoParameter parameter,
            ICogoShapeProvider<ICogoPointResult> shapeProvider)
            : base(documentContext, pointResult, shapeManager, parameter, shapeProvider)
        {
            // The cast throws if the parameter is not an arc calculation parameter.
            var theArcCalculationParameter = (ICogoArcCalculationParameter)parameter;

            // Length and radius are reported in local grid units, the same frame the drawn shapes
            // use.
            var theLCTransform = new ShapeTransform(DataSource.UserEntered, CoordinateReferenceSystem.LocalGrid, documentContext.Perspective.TransformationSetProvider);
            // The curve is cloned so the transform does not alter the parameter's own curve.
            var theCurve = theArcCalculationParameter.Curve.Clone();
            theCurve.Transform(theLCTransform);

            // Throws InvalidCastException if the curve is not an arc.
            ArcBase theArc = (ArcBase)theCurve;

            // The two-dimensional length is used, so heights do not change the arc length.
            this.arcLength = theCurve.GetLength(DimensionKind.XY);
            this.radius = theArc.Radius;
        }

        /// <summary>
        /// Gets the length of the arc.
        /// </summary>
        /// <value>
        /// The length of the arc.
        /// </value>
        public double ArcLength
        {
            get
            {
                return this.arcLength;
            }
        }

        /// <summary>
        /// Gets the radius.
        /// </summary>
        /// <value>
        /// The radius.
        /// </value>
        public double Radius
        {
            get
            {
                return this.radius;
            }
        }
    }
}
