using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels
{
    /// <summary>
    /// Arc point offset view model
    /// This ViewModel contains the parameter and result of the arc calculation 'Point offset'
    /// </summary>
    public class ArcOffsetPointViewModel : ArcCalculationBaseViewModel
    {
        private double distanceAlongArc;
        private double offset;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcOffsetPointViewModel"/> class.
        /// </summary>
        /// <param name="context">The <see cref="IDocumentContext"></see>.</param>
        /// <param name="calculation">The <see cref="ICogoCalculation"></see>.</param>
        /// <param name="shapeManager">The <see cref="ShapeManager"></see>.</param>
        public ArcOffsetPointViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.ArcOffsetPoint)
        {
            // NaN means "not entered yet"; CanCalculate stays false until both values are set.
            this.distanceAlongArc = double.NaN;
            this.offset = double.NaN;
        }

        /// <summary>
        /// Gets a value indicating whether this instance can initialize results.
        /// </summary>
        /// <value>
        ///  <c>true</c> if this instance can initialize results; otherwise, <c>false</c>.
        /// </value>
        public override bool CanInitializeResults
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the distance along arc.
        /// </summary>
        /// <value>
        /// The distance along arc.
        /// </value>
        public double DistanceAlongArc
        {
            get
            {
                return this.distanceAlongArc;
            }

            set
            {
                // Near-equal values are ignored so that echoing a bound value does not trigger a
                // recalculation and redraw. While the field is NaN, a new value is always taken.
                if (MathPrecision.AlmostEqual(value, this.distanceAlongArc))
                {
                    return;
                }

                this.distanceAlongArc = value;
                // The notification names this property.
                this.NotifyOfPropertyChange("DistanceAlongArc");
                // The indicators are updated before the calculation so they follow the new input
                // even when the calculation cannot run.
                UpdateVisualIndicators();
                this.Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public double Offset
        {
            get
            {
                return this.offset;
            }

            set
            {
                if (MathPrecision.AlmostEqual(value, this.offset))
                {
                    return;
                }

                this.offset = value;
                this.NotifyOfPropertyChange("Offset");
                UpdateVisualIndicators();
                this.Calculate();
            }
        }

        /// <summary>
        /// Gets the result shapes.
        /// </summary>
        /// <param name="cogoParameter">The <see cref="ICogoParameter"></see>.</param>
        /// <param name="cogoResult">The <see cref="ICogoPointResult"></see>.</param>
        /// <returns>
        /// List of result layered styled shapes
        /// </returns>
        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            var toReturn = new List<LayeredStyledShape>();

            // Null base shapes are dropped so the list holds only drawable items.
            var resultShapes = base.GetResultShapes(cogoParameter, cogoResult).WhereNotNull();
            toReturn.AddRange(resultShapes);

            var drawingConstantHeigth = this.ComputeLocalGridHeigth();

            var sourceCurveArc = CogoShapeFactory.Get2DArc(this.DocumentContext, this.FirstPoint, this.SecondPoint, this.ThirdPoint, drawingConstantHeigth);
            // The base point is the foot of the result point on the arc. It is null when any arc
            // point is missing.
            var basePosition = this.ComputeBasePoint(cogoResult.TechnicalPoint.Position);

            // The extension is drawn only when the distance runs past the end of the entered arc.
            // For example, a distance of 120 on an arc of length 100 draws an arc from the first
            // point, through the second, to the base point.
            if (this.distanceAlongArc > ((PlaneCurve)sourceCurveArc).GetLength())
            {
                var resultArc = CogoShapeFactory.Get2DArc(this.DocumentContext, this.FirstPoint, this.SecondPoint, basePosition, drawingConstantHeigth);
                toReturn.Add(CogoShapeFactory.ToCogoExtensionStyle(resultArc, this.DocumentContext));
            }

            IPosition endpointResult = CogoShapeFactory.ToLocalGrid(this.DocumentContext, cogoResult.TechnicalPoint);
            IPosition endPointBase = CogoShapeFactory.ToLocalGrid(this.DocumentContext, basePosition);

            // The base point takes the result's height and dimension so the offset line stays
            // level at the result's height.
            endPointBase.Z = endpointResult.Z;
            endPointBase.Dimension = endpointResult.Dimension;

            // The line joins the result point to its base point on the arc, showing the offset.
            var lineShape = CogoShapeFactory.Get2DLine(this.DocumentContext, endpointResult, endPointBase, 0, drawingConstantHeigth);
            toReturn.Add(CogoShapeFactory.ToCogoStyleShape(lineShape, this.DocumentContext));

            return toReturn;
        }

        /// <summary>Resets this instance.</summary>
        public override void Reset()
        {
            // The fields are set directly so the setters do not notify or recalculate during the
            // reset.
            this.distanceAlongArc = double.NaN;
            this.offset = double.NaN;
            base.Reset();
        }

        #region Method overridings from ComputePointsMethodBaseViewModel

        /// <summary>
        /// Verifies if inputs are valid so that a calculation can be computed.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the CanCalculate. otherwise <c>false</c>.
        /// </returns>
        protected override bool CanCalculate()
        {
            return base.CanCalculate() && !double.IsNaN(this.distanceAlongArc) && !double.IsNaN(this.offset);
        }

        /// <summary>
        /// Creates specific result viewmodel.
        /// </summary>
        /// <param name="cogoPointResult">The cogo point result.</param>
        /// <param name="cogoParameter">The cogo parameter.</param>
        /// <returns>
        /// The result view model.
        /// </returns>
        protected override ComputePointResultViewModel CreateResultViewModel(ICogoPointResult cogoPointResult, ICogoParameter cogoParameter)
        {
            // This returns the plain arc result, not the base point or segmentation result types.
            return new ArcCalculationResultViewModel(this.DocumentContext, cogoPointResult, this.ShapeManager, cogoParameter, this) as ComputePointResultViewModel;
        }

        /// <summary>
        /// Creates or gets parameter viewmodel.
        /// </summary>
        /// <returns>
        /// The parameter view model.
        /// </returns>
        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            var parameter = (CogoArcCalculationParameterViewModel)base.GetOrCreateParameterVM();
            // The NaN sentinels are passed on as they are; CanCalculate keeps a calculation from
            // running with them.
            parameter.Distance = this.distanceAlongArc;
            parameter.Offset = this.offset;
            parameter.Method = CogoCurveCalculationMethod.OffsetPoint;
            return parameter;
        }

        /// <summary>
        /// State initialization to be done when a calculation Item is selected to be edited
        /// </summary>
        /// <param name="application">cogo application</param>
        protected override void InitializeStateOverride(ICogoApplication application)
        {
            var arcparam = application.Parameter as CogoArcCalculationParameter;
            if (arcparam != null)
            {
                // The values go through the setters, so each one can trigger a recalculation
                // before the base state is restored.
                this.DistanceAlongArc = arcparam.Distance;
                this.Offset = arcparam.Offset;
                base.InitializeStateOverride(application);
            }
            else
            {
                // Only arc calculation parameters are accepted; any other parameter type throws.
                throw new System.ArgumentException(Properties.Resources.expectedNotEqual + "InitializeStateOverride", "application.Parameters");
            }
        }

        #endregion

        /// <summary>
        /// Computes the base point.
        /// </summary>
        /// <param name="offsetPosition">The offset position.</param>
        /// <returns>
        /// The base position on the arc, or <c>null</c> if an arc point is missing.
        /// </returns>
        private IPosition ComputeBasePoint(IPosition offsetPosition)
        {
            if (this.FirstPoint == null || this.SecondPoint == null || this.ThirdPoint == null)
            {
                return null;
            }

            // A technical point supplies its own position. Any other point is wrapped as a local
            // grid position.
            IPosition position1 = (this.FirstPoint as ITechnicalPoint)?.Position
                ?? new Position(CoordinateReferenceSystem.LocalGrid, this.FirstPoint);

            IPosition position2 = (this.SecondPoint as ITechnicalPoint)?.Position
                ?? new Position(CoordinateReferenceSystem.LocalGrid, this.SecondPoint);

            IPosition position3 = (this.ThirdPoint as ITechnicalPoint)?.Position
                ?? new Position(CoordinateReferenceSystem.LocalGrid, this.ThirdPoint);

            IPosition resultPosition;
            IPosition tangentPosition;
            double tangentDistance;
            double angle = double.NaN;
            double offsetDistance = double.NaN;
            bool onForwardTangent;

            // Only the result position is used. The tangent and angle outputs are discarded.
            CogoArcCalculation.ComputeArcBasePosition(
                this.DocumentContext.Perspective.TransformationSetProvider,
                new DataSourcedPosition(this.FirstDataSource, position1),
                new DataSourcedPosition(this.SecondDataSource, position2),
                new DataSourcedPosition(this.ThirdDataSource, position3),
                new DataSourcedPosition(DataSource.UserEntered, offsetPosition),
                CogoDistanceKind.Horizontal,
                out resultPosition,
                out tangentPosition,
                out tangentDistance,
                out onForwardTangent,
                out angle,
                out offsetDistance);

            return resultPosition;
        }
    }
}
