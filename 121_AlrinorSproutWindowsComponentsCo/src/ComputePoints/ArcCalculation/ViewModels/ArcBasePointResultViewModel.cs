using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Cogo;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels
{
    /// <summary>
    /// Arc basepoint view model result
    /// This ViewModel is used for base point results of arc calculations (Arc solutions only)
    /// </summary>
    public class ArcBasePointResultViewModel : ArcCalculationResultViewModel
    {
        private readonly double distanceAlong;
        private readonly double offset;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcBasePointResultViewModel"/> class.
        /// </summary>
        public ArcBasePointResultViewModel(IDocumentContext documentContext,
                                           ICogoPointResult pointResult,
                                           ShapeManager shapeManager,
                                           ICogoParameter parameter,
                                           ICogoShapeProvider<ICogoPointResult> shapeProvider)
            : base(documentContext, pointResult, shapeManager, parameter, shapeProvider)
        {
            // The cast throws InvalidCastException if the result is not a curve calculation
            // result, so this view model only suits arc solutions.
            var theCurveResult = (ICogoCurveCalculationResult)pointResult;
            // Both values are copied once here; later changes to the result object are not
            // reflected.
            this.distanceAlong = theCurveResult.DistanceAlong;
            this.offset = theCurveResult.Offset;
        }

        /// <summary>
        /// Gets the distance along.
        /// </summary>
        /// <value>
        /// The distance along.
        /// </value>
        public double DistanceAlong
        {
            get
            {
                return this.distanceAlong;
            }
        }

        /// <summary>
        /// Gets the offset.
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
        }

        /// <summary>
        /// Gets the point result.
        /// </summary>
        /// <returns>Boxed PointResult</returns>
        protected override CogoPointResult GetPointResult()
        {
            // A fresh domain object is boxed on every call, so each returned result is independent
            // of earlier ones.
            var theDomainObject = (CogoCurveCalculationResultViewModel)SproutDomainViewModel.Box(new CogoCurveCalculationResult());

            // A point with a real height is marked three-dimensional; a NaN height leaves the
            // dimension as it was.
            if (!double.IsNaN(this.TechnicalPoint.Position.Z))
            {
                this.TechnicalPoint.Position.Dimension = DimensionKind.XYZ;
            }

            // The technical point is shared by reference, so the dimension change above is also
            // visible on this view model's point.
            theDomainObject.TechnicalPoint = this.TechnicalPoint;
            theDomainObject.DistanceAlong = this.DistanceAlong;
            theDomainObject.Offset = this.Offset;

            ((DomainViewModelBase)theDomainObject).Commit();

            // The fields are assigned before the commit; the boxed result carries the committed
            // values.
            return theDomainObject.BoxedObject<CogoCurveCalculationResult>();
        }
    }
}
