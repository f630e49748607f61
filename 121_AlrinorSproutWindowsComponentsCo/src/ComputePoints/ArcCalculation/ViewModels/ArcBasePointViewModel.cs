using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Geomatics.Contracts.Math;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels
{
    /// <summary>
    /// Implements the ArcBasePointViewModel implementation of ComputePointsMethodBaseViewModel.
    /// </summary>
    public class ArcBasePointViewModel : ArcCalculationBaseViewModel
    {
        private IPoint3 offsetPoint;
        #region Ctor
        /// <summary>
        /// Initializes a new instance of the ArcBasePointViewModel class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="calculation">The calculation.</param>
        /// <param name="shapeManager">The shape manager.</param>
        public ArcBasePointViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.ArcBasePoint)
        {
        }
        #endregion

        #region ComputePointsMethodBaseViewModel Implementation
        /// <summary>
        /// Gets a value indicating whether this instance can initialize results.
        /// </summary>
        public override bool CanInitializeResults
        {
            get { return true; }
        }

        /// <summary>
        /// Offset point for the curve (may not be ON the curve)
        /// </summary>         
        public IPoint3 OffsetPoint
        {
            get { return this.offsetPoint; }
            set
            {
                // Re-assigning an equal point returns early, so no redraw, recalculation or change
                // notification happens for a repeated pick.
                if (object.Equals(value, this.offsetPoint))
                {
                    return;
                }
                // The field must hold the new point before the indicators are redrawn and the
                // calculation runs, since both read OffsetPoint; observers are notified only after
                // the result is recomputed.
                this.offsetPoint = value;
                this.UpdateVisualIndicators();
                this.Calculate();
                this.NotifyOfPropertyChange(() => this.OffsetPoint);
            }
        }

        /// <summary>
        /// Gets the result shapes.
        /// </summary>
        /// <param name="cogoParameter">The cogo parameter.</param>
        /// <param name="cogoResult">The cogo result.</param>
        /// <returns>The shapes for the result</returns>
        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            List<LayeredStyledShape> shapes = new List<LayeredStyledShape>();
            // One grid height is computed up front and shared by the line and both arcs so they
            // are drawn on the same plane.
            var gridHeight = ComputeLocalGridHeigth();

            shapes.AddRange(base.GetResultShapes(cogoParameter, cogoResult).WhereNotNull());

            var offsetPointShape = CogoShapeFactory.GetPreviewPointShape(DocumentContext, OffsetPoint, Resources.Cogo_Shape_Offset_Point);
            shapes.Add(offsetPointShape.ToCogoStyleShape(DocumentContext));

            // Connects the picked offset point with the computed point on the arc.
            var line = CogoShapeFactory.Get2DLine(DocumentContext, OffsetPoint, cogoResult.TechnicalPoint, 0, gridHeight);
            shapes.Add(line.ToCogoStyleShape(DocumentContext));
            var curve = CogoShapeFactory.Get2DArc(DocumentContext, this.FirstPoint, this.SecondPoint, this.ThirdPoint, gridHeight);
            var calculationResult = cogoResult as ICogoCurveCalculationResult;

            // A null result or one without curve data yields NaN, and NaN compares false, so no
            // extension is drawn; the extension is drawn only when the base point lies beyond the
            // end of the picked arc.
            if ((calculationResult?.DistanceAlong ?? double.NaN)  > curve.GetLength())
            {
                //render the extension of the curve
                var extension = CogoShapeFactory.Get2DArc(DocumentContext, this.FirstPoint, this.SecondPoint, cogoResult.TechnicalPoint, gridHeight);
                var style = extension.ToCogoExtensionStyle(DocumentContext);
                shapes.Add(style);
            }

            return shapes.WhereNotNull();
        }

        /// <summary>
        /// Picks the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="worldRay">The world ray.</param>
        /// <param name="worldPos">The world pos.</param>
        public override void PickItem(IIntersectionResult item, Alrinor.Sprout.Geometry.Ray3 worldRay, Vector3D worldPos)
        {
            if (!this.CanPickItem(item))
            {
                return;
            }

            IPoint3 pickedPoint;
            IDataSource dataSource;
            this.GetPickedObject(item, out pickedPoint, out dataSource);
            if (pickedPoint == null)
            {
                return;
            }
            // A pick becomes the offset point only once all three arc points exist; until then the
            // pick is left to the base class, which fills the arc points.
            if (this.FirstPoint != null)
            {
                if (this.SecondPoint != null)
                {
                    if (ThirdPoint != null)
                    {
                        OffsetPoint = pickedPoint;
                    }
                }
            }
            // The base pick runs even after the offset point is set, so the same pick also reaches
            // the base handling.
            base.PickItem(item, worldRay, worldPos);
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public override void Reset()
        {
            // The field is cleared directly rather than through the property, so the reset does
            // not redraw or recalculate with a half-cleared state.
            this.offsetPoint = null;
            base.Reset();
        }

        #endregion

        #region ComputePointsMethodLocalGridArcBaseViewModel Implementation
        /// <summary>
        /// Returns true if there are enough parameters to calculate
        /// </summary>
        protected override bool CanCalculate()
        {
            // Calculation needs the offset point in addition to the arc points required by the
            // base class.
            return base.CanCalculate() && this.OffsetPoint != null;
        }

        /// <summary>
        /// Computes the local grid height.
        /// </summary>
        /// <returns>the local grid height</returns>
        protected override double ComputeLocalGridHeigth()
        {
            // The grid height is taken from all four points, so moving the offset point can change
            // the height used for every shape.
            var heightKind = (CogoHeightCalculationKind)this.HeightKindViewModel.SelectedItem.Value;
            return CogoShapeFactory.ComputeLocalGridHeight(DocumentContext,
                new List<IPoint3> { FirstPoint, SecondPoint, ThirdPoint, OffsetPoint }, heightKind);
        }

        /// <summary>
        /// Creates the result view model for given result and args.
        /// </summary>
        /// <param name="cogoPointResult">The cogo point result.</param>
        /// <param name="cogoParameter">The cogo parameter.</param>
        protected override ComputePointResultViewModel CreateResultViewModel(ICogoPointResult cogoPointResult, ICogoParameter cogoParameter)
        {
            return new ArcBasePointResultViewModel(DocumentContext, cogoPointResult, ShapeManager, cogoParameter, this);
        }

        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            var vm = (CogoArcCalculationParameterViewModel)base.GetOrCreateParameterVM();
            // The offset point is stored as the parameter point so a saved calculation can restore
            // it.
            vm.Point = CreateParameterPoint(this.offsetPoint);
            vm.Method = CogoCurveCalculationMethod.BasePoint;
            return vm;
        }

        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // Only arc calculation parameters carry the offset point; any other parameter type is
            // rejected.
            var arcParameter = application.Parameter as CogoArcCalculationParameter;
            if (arcParameter == null)
            {
                throw new ArgumentException(@"Can not initialize from application", @"application");
            }
            // The offset point is restored before the base state, and its setter recalculates and
            // redraws immediately.
            this.OffsetPoint = (Alrinor.Sprout.Geometry.Contracts.IPoint3)arcParameter.Point;
            base.InitializeStateOverride(application);
        }
        #endregion
    }
}
