/*
 * View model for a compute-points method that intersects two lines, each given by a start point,
 * an azimuth and an offset. Its input arrives in one of three ways: picks in the view through
 * PickItem, edits of the four numeric properties, or an existing intersection parameter read by
 * InitializeStateOverride. Every accepted property edit notifies the binding, recalculates and
 * refreshes the visual indicators. CanCalculate holds back the calculation until both points and
 * both azimuths exist. GetOrCreateParameterVM copies the collected state into a BearingAndBearing
 * intersection parameter, and the two shape methods draw the lines on top of the base class's own
 * preview and result shapes.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using CogoIntersectionParameter = Alrinor.Sprout.Dom.Cogo.Applications.CogoIntersectionParameter;
using CogoParameterViewModel = Alrinor.Sprout.Dom.Windows.Cogo.Applications.CogoParameterViewModel;
using CogoIntersectionParameterViewModel = Alrinor.Sprout.Dom.Windows.Cogo.Applications.CogoIntersectionParameterViewModel;
using SproutDomainViewModel = Alrinor.Sprout.Model.Windows.SproutDomainViewModel;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.ViewModels
{
    /// <summary>
    /// Represents the ViewModel of the intersection bearings method.
    /// </summary>
    public class IntersectionBearingsMethodViewModel
        : ComputePointsMethodBaseViewModel
    {
        /// <summary>
        /// NaN in either azimuth field means "not entered yet"; the preview, picking and
        /// CanCalculate code all test for it with double.IsNaN. The offsets start at 0.
        /// </summary>
        private double firstAzimuth;
        private double firstOffset;
        private double secondAzimuth;
        private double secondOffset;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntersectionBearingsMethodViewModel" /> class.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="calculation"></param>
        /// <param name="shapeManager"></param>
        public IntersectionBearingsMethodViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.IntersectionBearingAndBearing)
        {
            // Rule 5.3.2.1 Azimuth/Bearing should not default to Zero in input dialogs.
            this.firstAzimuth = double.NaN;
            // Only the azimuths are set to NaN here; the offsets keep their default of 0.
            this.secondAzimuth = double.NaN;
        }

        /// <inheritdoc />
        public double FirstAzimuth
        {
            get
            {
                return this.firstAzimuth;
            }
            set
            {
                // An edit that is almost equal to the stored value is dropped, so it causes no
                // notification, recalculation or indicator refresh.
                if (MathPrecision.AlmostEqual(value, this.firstAzimuth))
                    return;

                this.firstAzimuth = value;

                // The setter notifies, then recalculates, then refreshes the indicators; the other
                // three input setters follow the same sequence.
                this.NotifyOfPropertyChange(nameof(this.FirstAzimuth));

                this.Calculate();

                this.UpdateVisualIndicators();
            }
        }

        /// <inheritdoc />
        public double FirstOffset
        {
            get
            {
                return this.firstOffset;
            }
            set
            {
                if (MathPrecision.AlmostEqual(value, this.firstOffset))
                    return;

                this.firstOffset = value;

                this.NotifyOfPropertyChange(nameof(this.FirstOffset));

                this.Calculate();

                this.UpdateVisualIndicators();
            }
        }

        /// <inheritdoc />
        public double SecondAzimuth
        {
            get
            {
                return this.secondAzimuth;
            }
            set
            {
                if (MathPrecision.AlmostEqual(value, this.secondAzimuth))
                    return;

                this.secondAzimuth = value;

                this.NotifyOfPropertyChange(nameof(this.SecondAzimuth));

                this.Calculate();

                this.UpdateVisualIndicators();
            }
        }

        /// <inheritdoc />
        public double SecondOffset
        {
            get
            {
                return this.secondOffset;
            }
            set
            {
                if (MathPrecision.AlmostEqual(value, this.secondOffset))
                    return;

                this.secondOffset = value;

                this.NotifyOfPropertyChange(nameof(this.SecondOffset));

                this.Calculate();

                this.UpdateVisualIndicators();
            }
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<Alrinor.Sprout.Interactivity.LayeredStyledShape> GetPreviewShapes(Alrinor.Sprout.Dom.Cogo.Applications.ICogoParameter cogoParameter, Alrinor.Sprout.Math.Vector3D? mousePosition)
        {
            // The preview is built from the fixed lines for azimuths already entered, plus
            // rubber-band azimuth shapes for any azimuth still missing.
            var previewShapes = new List<LayeredStyledShape>();

            // Use an azimuth shape both for picking and showing a preview.
            CogoAzimuthShape firstAzimuthShape = null;
            CogoAzimuthShape secondAzimuthShape = null;

            // Once an azimuth is known, its line is drawn from the stored point, azimuth and
            // offset, and the mouse position is ignored for that side.
            if (!double.IsNaN(this.FirstAzimuth))
            {
                var firstLine = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.FirstAzimuth, this.FirstOffset);

                previewShapes.Add(CogoShapeFactory.ToCogoStyleShape(firstLine, this.DocumentContext));
            }
            else if (mousePosition.HasValue)
            {
                // While the azimuth is still NaN, an azimuth shape follows the mouse from the
                // first point. If both azimuths are missing, both shapes follow the same mouse
                // position.
                firstAzimuthShape = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, mousePosition);
            }

            if (!double.IsNaN(this.SecondAzimuth))
            {
                var secondLine = CogoShapeFactory.GetLine(this.DocumentContext, this.SecondPoint, this.SecondAzimuth, this.SecondOffset);

                previewShapes.Add(CogoShapeFactory.ToCogoStyleShape(secondLine, this.DocumentContext));
            }
            else if (mousePosition.HasValue)
            {
                secondAzimuthShape = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.SecondPoint, mousePosition);
            }

            if (firstAzimuthShape != null)
            {
                // The component shapes of the azimuth shape are styled one by one, and any that
                // convert to null are dropped.
                previewShapes.AddRange(
                    firstAzimuthShape.GetShapes().Select(x => (LayeredStyledShape)CogoShapeFactory.ToCogoStyleShape(x, this.DocumentContext)).WhereNotNull());
            }

            if (secondAzimuthShape != null)
            {
                previewShapes.AddRange(
                    secondAzimuthShape.GetShapes().Select(x => (LayeredStyledShape)CogoShapeFactory.ToCogoStyleShape(x, this.DocumentContext)).WhereNotNull());
            }

            // Add the default preview line as well.

            previewShapes.AddRange(base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull());

            // Null entries are filtered again on the combined list before it is returned.
            return previewShapes.WhereNotNull();
        }

        /// <inheritdoc />
        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            // These lines are used only for their start points. If either one cannot be built, the
            // method returns just the base result shapes.
            var origLine1 = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.FirstAzimuth, this.FirstOffset, false);
            var origLine2 = CogoShapeFactory.GetLine(this.DocumentContext, this.SecondPoint, this.SecondAzimuth, this.SecondOffset, false);

            if (origLine1 != null && origLine2 != null)
            {
                // The same local grid height is passed to both 2D lines so that they are drawn at
                // one level.
                double height = ComputeLocalGridHeigth();

                // Each line runs from its original start point to the computed technical point,
                // which shows the two lines meeting at the result.
                var line1 = CogoShapeFactory.Get2DLine(this.DocumentContext, origLine1.Start, cogoResult.TechnicalPoint, 0, height);
                var line2 = CogoShapeFactory.Get2DLine(this.DocumentContext, origLine2.Start, cogoResult.TechnicalPoint, 0, height);

                var shapes = new List<LayeredStyledShape>
                {
                    CogoShapeFactory.ToCogoStyleShape(line1, this.DocumentContext),
                    CogoShapeFactory.ToCogoStyleShape(line2, this.DocumentContext),
                };

                shapes.AddRange(base.GetResultShapes(cogoParameter, cogoResult).WhereNotNull());

                return shapes.WhereNotNull();
            }

            return base.GetResultShapes(cogoParameter, cogoResult);
        }

        /// <inheritdoc />
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            // Picks that CanPickItem rejects, and picks that yield no point, are ignored.
            if (!this.CanPickItem(item))
                return;

            Alrinor.Sprout.Geometry.Contracts.IPoint3 point;
            IDataSource dataSource;

            this.GetPickedObject(item, out point, out dataSource);

            if (point == null)
                return;

            // The picks form a sequence. Pick 1 sets FirstPoint. Pick 2, with FirstAzimuth still
            // NaN, turns the picked point into FirstAzimuth. Pick 3 sets SecondPoint. Pick 4 turns
            // the picked point into SecondAzimuth. After that, each further pick replaces
            // SecondPoint and its data source.
            if (this.FirstPoint == null)
            {
                this.FirstDataSource = dataSource;
                this.FirstPoint = point;
            }
            else if (double.IsNaN(this.FirstAzimuth))
            {
                // The picked point is not stored here. It serves only as the target that fixes the
                // azimuth direction.
                this.PickAzimuth(point);
            }
            else if ((this.SecondPoint == null) || !double.IsNaN(this.SecondAzimuth))
            {
                // This branch runs when no second point exists yet, and also when the second
                // azimuth is already set, so a later pick restarts the second line.
                this.SecondDataSource = dataSource;
                this.SecondPoint = point;
            }
            else
            {
                this.PickAzimuth(point);
            }
        }

        /// <inheritdoc />
        public override void Reset()
        {
            // The fields are written directly rather than through the properties, so resetting
            // triggers no change notification or recalculation before base.Reset runs.
            this.firstAzimuth = double.NaN;
            this.firstOffset = 0;
            this.secondAzimuth = double.NaN;
            this.secondOffset = 0;

            base.Reset();
        }

        /// <inheritdoc />
        protected override bool CanCalculate()
        {
            if (!base.CanCalculate())
                return false;

            // The first point and its azimuth are both required. Offsets are never checked,
            // because their default of 0 is a valid value.
            if ((this.FirstPoint == null) || double.IsNaN(this.firstAzimuth))
                return false;

            if (this.SecondPoint == null)
                return false;

            if (this.DocumentContext == null)
                return false;

            // The second azimuth is tested last. It is the final input in the picking sequence, so
            // this check is usually the one that turns true.
            return !double.IsNaN(this.secondAzimuth);
        }

        /// <inheritdoc />
        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            // The parameter view model of the current application is reused when it is an
            // intersection parameter. Otherwise a new CogoIntersectionParameter is boxed.
            var parameter = this.Application?.ApplicationViewModel?.Parameter as CogoIntersectionParameterViewModel
                            ?? SproutDomainViewModel.TryBox<CogoIntersectionParameterViewModel>(new CogoIntersectionParameter());

            // The selected distance and height kinds are stored as values and are cast back to
            // their Cogo enums.
            parameter.DistanceKind = (CogoDistanceKind)this.SelectedDistanceType.Value;
            // The method is always set to BearingAndBearing, whatever method the reused parameter
            // held before.
            parameter.Method = CogoIntersectionMethod.BearingAndBearing;
            parameter.Point1 = this.CreateParameterPoint(this.FirstPoint);
            parameter.Point2 = this.CreateParameterPoint(this.SecondPoint);
            parameter.Offset1 = this.FirstOffset;
            parameter.Offset2 = this.SecondOffset;
            // The azimuths are copied as they stand, so an azimuth that was never entered is
            // passed on as NaN.
            parameter.Bearing1 = this.FirstAzimuth;
            parameter.Bearing2 = this.SecondAzimuth;
            parameter.HeightCalculationKind = (CogoHeightCalculationKind)this.HeightKindViewModel.SelectedItem.Value;

            return parameter;
        }

        /// <inheritdoc />
        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // Any parameter that is not a CogoIntersectionParameter is rejected with an
            // ArgumentException naming the application argument.
            if (!(application.Parameter is CogoIntersectionParameter parameter))
            {
                throw new ArgumentException(Properties.Resources.InvalidCogoParameter, nameof(application));
            }
            else
            {
                // The inputs are assigned through the properties, so the offset and azimuth
                // assignments each notify and recalculate. The azimuths are set last, so on a
                // fresh or reset instance the calculation can run only after the final assignment.
                this.FirstPoint = (Geometry.Contracts.IPoint3)parameter.Point1;
                this.SecondPoint = (Geometry.Contracts.IPoint3)parameter.Point2;
                this.FirstOffset = parameter.Offset1;
                this.SecondOffset = parameter.Offset2;
                this.FirstAzimuth = parameter.Bearing1;
                this.SecondAzimuth = parameter.Bearing2;
            }

            base.InitializeStateOverride(application);
        }

        /// <summary>
        /// The azimuth is the absolute sector angle of an azimuth shape drawn from a stored start
        /// point to the picked point. While SecondPoint is null, it measures from FirstPoint and
        /// sets FirstAzimuth. Once SecondPoint exists, it measures from SecondPoint and sets
        /// SecondAzimuth, even when FirstAzimuth is still NaN.
        /// </summary>
        private void PickAzimuth(Alrinor.Sprout.Geometry.Contracts.IPoint3 point)
        {
            CogoAzimuthShape shape = this.SecondPoint == null && this.FirstPoint != null
                                   ? CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, point)
                                   : null;

            CogoAzimuthShape shape2 = this.SecondPoint != null
                                   ? CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.SecondPoint, point)
                                   : null;
            if (shape != null)
            {
                // Math.Abs stores a negative sector angle as its positive magnitude; for example,
                // −30 becomes 30.
                this.FirstAzimuth = System.Math.Abs(shape.SectorAngle);
            }
            else if (shape2 != null)
            {
                this.SecondAzimuth = System.Math.Abs(shape2.SectorAngle);
            }
        }
    }
}
