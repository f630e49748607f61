/*
 * Computes a point by intersecting a line, cast from a first point along an azimuth with an
 * optional offset, with a circle of a given horizontal distance around a second point. Map picks
 * fill the inputs in stages, and NaN in the azimuth and distance fields marks which stage is still
 * open. Each property setter recalculates and redraws when its value changes, and the values are
 * copied into an intersection parameter for the application. On save, a new object also records
 * which side the chosen result lies on, using a cross product around the second point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Extensions;
using Vector3 = Alrinor.Sprout.Math.Vector3D;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.ViewModels
{
    /// <summary>
    /// Represents the <see cref="IntersectionDistanceAndBearingViewModel" /> class.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Cogo.ViewModels.CogoMethodBaseViewModel" />
    public class IntersectionDistanceAndBearingViewModel
        : ComputePointsMethodBaseViewModel
    {
        #region Fields
        /// <summary>
        /// NaN means no azimuth has been entered or picked yet; the preview and the pick order
        /// branch on this.
        /// </summary>
        private double azimuth;
        /// <summary>
        /// NaN means no distance yet; the preview then sizes the circle from the mouse position
        /// instead.
        /// </summary>
        private double horizontalDistance;
        /// <summary>
        /// Starts at 0 by field default and returns to 0 on Reset, so an unset offset adds nothing
        /// to the line.
        /// </summary>
        private double offset;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="IntersectionDistanceAndBearingViewModel" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="calculation">The calculation provider.</param>
        /// <param name="shapeManager">The shape manager.</param>
        public IntersectionDistanceAndBearingViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.IntersectionBearingAndDistance)
        {
            // Only azimuth and distance start as NaN; the offset is a valid 0 from the start.
            this.azimuth = double.NaN;
            this.horizontalDistance = double.NaN;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the bearing.
        /// </summary>
        public double Azimuth
        {
            get => this.azimuth;
            set
            {
                // The tolerance check skips notification and recalculation when the new value is
                // practically the same as the stored one.
                if (!MathPrecision.AlmostEqual(value, this.azimuth))
                {
                    this.azimuth = value;
                    this.NotifyOfPropertyChange(() => this.Azimuth);
                    // Calculation runs before the indicators are refreshed, so the refresh sees
                    // the recalculated state.
                    this.Calculate();
                    this.UpdateVisualIndicators();
                }
            }
        }

        /// <summary>
        /// Gets or sets the horizontal distance.
        /// </summary>
        public double HorizontalDistance
        {
            get => this.horizontalDistance;
            set
            {
                if (!MathPrecision.AlmostEqual(value, this.horizontalDistance))
                {
                    this.horizontalDistance = value;
                    this.NotifyOfPropertyChange(() => this.HorizontalDistance);
                    this.Calculate();
                    this.UpdateVisualIndicators();
                }
            }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        public double Offset
        {
            get => this.offset;
            set
            {
                if (!MathPrecision.AlmostEqual(value, this.offset))
                {
                    this.offset = value;
                    this.NotifyOfPropertyChange(() => this.Offset);
                    this.Calculate();
                    this.UpdateVisualIndicators();
                }
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Gets the preview shapes.
        /// </summary>
        /// <param name="cogoParameter">The cogo parameter.</param>
        /// <param name="mousePosition">The mouse position.</param>
        /// <returns>
        /// An array that contains the shape interfaces.
        /// </returns>
        public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3? mousePosition)
        {
            var shapes = new List<LayeredStyledShape>();
            // Once an azimuth exists the fixed line (with offset) is drawn; before that, the
            // azimuth shape follows the mouse from the first point.
            if (!double.IsNaN(this.Azimuth))
            {
                var line = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.Azimuth, this.Offset);
                shapes.Add(CogoShapeFactory.ToCogoStyleShape(line, this.DocumentContext));
            }
            else if (mousePosition.HasValue)
            {
                var azimuthShape = CogoShapeFactory.GetAzimuthShape(
                    this.DocumentContext,
                    this.FirstPoint,
                    mousePosition);

                if (azimuthShape != null)
                {
                    shapes.AddRange(azimuthShape.GetShapes().Select(x => x.ToCogoStyleShape(this.DocumentContext))
                            .WhereNotNull());
                }
            }

            // With no distance yet the circle around the second point reaches to the mouse
            // position; otherwise it has the entered radius.
            var circle = double.IsNaN(this.HorizontalDistance)
                             ? CogoShapeFactory.GetCircleShape(this.DocumentContext, this.SecondPoint, mousePosition)
                             : CogoShapeFactory.GetCircleShape(this.DocumentContext, this.SecondPoint, this.HorizontalDistance);

            shapes.Add(CogoShapeFactory.ToCogoStyleShape(circle, this.DocumentContext));

            // Base shapes are appended after this method's line and circle.
            shapes.AddRange(base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull());

            return shapes.WhereNotNull();
        }

        /// <summary>
        /// Gets the result selection method.
        /// </summary>
        /// <returns>The result selection method.</returns>
        public CogoResultSelectionMethod GetResultSelectionMethod()
        {
            // Both a selected result and a non-empty Results list are needed, since First(),
            // Last() and SelectedResult.TechnicalPoint are all read below.
            if (this.Application != null
                && this.Application.SelectedResult != null && this.Application.Results.Count > 0)
            {
                // pOne is the first result and p1 the last; their midpoint is the reference
                // direction for deciding which result was selected.
                var pOne = CogoShapeFactory.ToLocalGrid(this.DocumentContext, this.Application.Results.First().TechnicalPoint).ToVector3();
                var p1 = CogoShapeFactory.ToLocalGrid(this.DocumentContext, this.Application.Results.Last().TechnicalPoint).ToVector3();
                var pTwo = CogoShapeFactory.ToLocalGrid(this.DocumentContext, this.SecondPoint).ToVector3();
                var selected = CogoShapeFactory.ToLocalGrid(this.DocumentContext, this.Application.SelectedResult.TechnicalPoint).ToVector3();

                // Z is zeroed on all four points so the cross product below is a pure plan-view
                // turn with only a Z component.
                pOne.Z = 0;
                p1.Z = 0;
                pTwo.Z = 0;
                selected.Z = 0;
                var mid = Vector3.Mid(pOne, p1);
                // Both vectors start at the circle centre: v0 points to the midpoint of the
                // results, v1 to the selected result.
                var v0 = mid - pTwo;
                var v1 = selected - pTwo;

                // def.Z is v0.X*v1.Y - v0.Y*v1.X. Example: pTwo (0,0), mid (1,0), selected (0,1)
                // gives 1, so InsideClockWise; selected (0,-1) gives -1, so
                // InsideCounterClockWise. A zero value, with the selected result on the mid
                // direction, also yields InsideCounterClockWise.
                var def = Vector3.Cross(v0, v1);
                if (def.Z > 0)
                {
                    return CogoResultSelectionMethod.InsideClockWise;
                }

                return CogoResultSelectionMethod.InsideCounterClockWise;
            }

            // OutsideClockWise is returned whenever there is no application, no selected result,
            // or no results.
            return CogoResultSelectionMethod.OutsideClockWise;
        }

        /// <summary>
        /// Gets the result shapes.
        /// </summary>
        /// <param name="cogoParameter">The cogo parameter.</param>
        /// <param name="cogoResult">The cogo result.</param>
        /// <returns>
        /// An array that contains the shape interfaces.
        /// </returns>
        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            var shapes = new List<LayeredStyledShape>();
            // The line is not extended, and its Start becomes the origin of the segment drawn to
            // the result; the azimuth field is read directly here.
            var line = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.azimuth, this.Offset, extend: false);
            // One height is computed and shared by the segment and the circle so both are drawn at
            // the same level.
            var height = this.ComputeLocalGridHeigth();
            var secondLine = CogoShapeFactory.Get2DLine(this.DocumentContext, line.Start, cogoResult.TechnicalPoint, 0, height);
            var circle = CogoShapeFactory.Get2DCircleShape(this.DocumentContext, this.SecondPoint, this.HorizontalDistance, height);

            shapes.Add(CogoShapeFactory.ToCogoStyleShape(secondLine, this.DocumentContext));
            shapes.Add(CogoShapeFactory.ToCogoStyleShape(circle, this.DocumentContext));
            shapes.AddRange(base.GetResultShapes(cogoParameter, cogoResult).WhereNotNull());

            return shapes.WhereNotNull();
        }

        /// <summary>
        /// Picks the item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="worldRay">The world ray.</param>
        /// <param name="worldPos">The world position.</param>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3 worldPos)
        {
            // Picks rejected by the base check, or those that resolve to no point, leave all state
            // unchanged.
            if (!this.CanPickItem(item))
            {
                return;
            }

            this.GetPickedObject(item, out IPoint3 point, out IDataSource dataSource);

            if (point == null)
            {
                return;
            }

            // Picks fill inputs in order: first point, then azimuth, then distance (only when a
            // second point already exists), otherwise the second point is set or replaced.
            if (this.FirstPoint == null)
            {
                this.FirstDataSource = dataSource;
                this.FirstPoint = point;
            }
            else if (double.IsNaN(this.Azimuth))
            {
                this.PickAzimuth(point);
            }
            else if (double.IsNaN(this.HorizontalDistance) && this.SecondPoint != null)
            {
                // The distance is measured from the second point to the picked point, and the
                // setter then recalculates and redraws.
                this.HorizontalDistance = this.GetDistance(this.SecondPoint, point);
            }
            else
            {
                this.SecondDataSource = dataSource;
                this.SecondPoint = point;
            }
        }

        /// <summary>
        /// Resets this instance to its initial state.
        /// </summary>
        public override void Reset()
        {
            // Fields are written directly rather than through the setters, so the reset itself
            // sends no notifications and runs no calculation before base.Reset.
            this.azimuth = double.NaN;
            this.horizontalDistance = double.NaN;
            this.offset = 0;

            base.Reset();
        }
        #endregion
        #region Protected methods
        /// <inheritdoc />
        protected override bool CanCalculate()
        {
            // The offset is not checked, because its default of 0 is valid. Both points, the
            // context, and both the distance and the azimuth must be set.
            return base.CanCalculate()
                && this.FirstPoint != null
                && this.SecondPoint != null
                && this.DocumentContext != null
                && (!double.IsNaN(this.horizontalDistance) && !double.IsNaN(this.azimuth));
        }

        /// <summary>
        /// Gets or creates the parameter view model.
        /// </summary>
        /// <returns>The parameter view model.</returns>
        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            // An existing intersection parameter view model on the application is reused; only
            // when there is none is a new one boxed from a fresh parameter.
            var parameter = this.Application?.ApplicationViewModel?.Parameter as CogoIntersectionParameterViewModel;
            if (parameter == null)
            {
                parameter = SproutDomainViewModel.TryBox<CogoIntersectionParameterViewModel>(new CogoIntersectionParameter());
            }

            parameter.DistanceKind = (CogoDistanceKind)this.SelectedDistanceType.Value;
            parameter.Method = CogoIntersectionMethod.BearingAndDistance;
            // Only the first point feeds bearing, offset and line; the second point carries the
            // distance.
            parameter.Point1 = this.CreateParameterPoint(this.FirstPoint);
            parameter.Point2 = (IPoint3)this.CreateParameterPoint(this.SecondPoint);
            parameter.Offset1 = this.Offset;
            parameter.Bearing1 = this.Azimuth;
            parameter.Distance1 = this.HorizontalDistance;
            parameter.HeightCalculationKind = (CogoHeightCalculationKind)this.HeightKindViewModel.SelectedItem.Value;
            return parameter;
        }

        /// <inheritdoc />
        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // Any application whose parameter is not an intersection parameter is rejected with an
            // ArgumentException.
            var parameter = application.Parameter as CogoIntersectionParameter;
            if (parameter == null)
            {
                throw new ArgumentException(Properties.Resources.ExpectedCogoDistanceAndBearingParameterArgument, nameof(application));
            }

            this.FirstPoint = (IPoint3)this.CreateParameterPoint(parameter.Point1);
            this.SecondPoint = (IPoint3)this.CreateParameterPoint(parameter.Point2);
            // Values go through the public setters, so each assignment can recalculate and refresh
            // indicators before the base initialization runs.
            this.Offset = parameter.Offset1;
            this.Azimuth = parameter.Bearing1;
            this.HorizontalDistance = parameter.Distance1;
            base.InitializeStateOverride(application);
        }

        /// <inheritdoc />
        protected override void OnSaveOverride()
        {
            base.OnSaveOverride();

            // Only a new object gets the selection method, computed from the currently selected
            // result; an object already being displayed keeps its stored value.
            if (!this.IsDisplayingExistingObject)
            {
                ((ICogoIntersectionParameter)this.Application.ApplicationViewModel.Parameter).ResultSelectionMethod =
                    this.GetResultSelectionMethod();
            }
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Derives the azimuth as the absolute sector angle between the first point and the picked
        /// point; with no first point or no shape, the azimuth stays NaN.
        /// </summary>
        private void PickAzimuth(IPoint3 point)
        {
            if (this.FirstPoint != null)
            {
                var azimuthShape = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, point);
                if (azimuthShape != null)
                {
                    this.Azimuth = System.Math.Abs(azimuthShape.SectorAngle);
                }
            }
        }
        #endregion
    }
}
