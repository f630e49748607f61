/*
 * Drives the traverse method of point computation, in which a new point is placed from a start
 * point by an angle, a horizontal distance and an offset. In Bearing mode the angle is an azimuth
 * from the start point; in AngleRight mode a backsight point is also picked and the angle is
 * measured against it. Values come either from typed input or from viewport clicks, and each click
 * fills the next missing value in a fixed order. Every accepted change to a value refreshes the
 * indicators and recalculates, and the preview and result shapes follow the chosen method. After a
 * save, the saved point becomes the next start point so the traverse can continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Traverse.ViewModels
{
    /// <summary>
    /// NaN in the angle and distance fields means "not entered yet"; the pick, preview and
    /// calculation code test for NaN to decide which step comes next.
    /// </summary>
    public class TraversePointDirectionViewModel : ComputePointsMethodBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Holds the azimuth in Bearing mode and the right angle from the backsight in AngleRight
        /// mode; AzimuthText switches the label to match.
        /// </summary>
        private double azimuth;
        private double horizontalDistance;
        private double offset;

        /// <summary>
        /// Method selector; it starts on Bearing, and its DisplayPredicate hides Undefined from the
        /// list.
        /// </summary>
        private readonly EnumViewModel traverseMethodKind;

        #endregion Fields

        #region Constructors

        public TraversePointDirectionViewModel(IDocumentContext context, ICogoCalculation calculation, ShapeManager shapeManager)
          : base(context, calculation, shapeManager, ComputePointsMethodKind.Traverse)
        {
            // Fields are written directly so that no notification or calculation runs during
            // construction; the offset starts as NaN here, while Reset later sets it to 0.
            this.azimuth = double.NaN;
            this.horizontalDistance = double.NaN;
            this.offset = double.NaN;

            this.traverseMethodKind = new EnumViewModel(typeof(CogoTraverseMethod), CogoTraverseMethod.Bearing)
            {
                DisplayPredicate = o => ((CogoTraverseMethod)o) != CogoTraverseMethod.Undefined
            };

            // The handler reacts to any property change raised by the selector, not only to a
            // change of its selected item.
            this.TraverseMethodKind.PropertyChanged += this.OnTraverseMethodKindViewModelChanged;
        }

        #endregion Constructors

        #region Properties

        public double Azimuth
        {
            get { return this.azimuth; }
            set
            {
                // A value within MathPrecision of the stored one is ignored, so assigning the same
                // value again does not notify, redraw or recalculate.
                if (MathPrecision.AlmostEqual(value, this.azimuth))
                {
                    return;
                }

                this.azimuth = value;
                this.NotifyOfPropertyChange(nameof(this.Azimuth));
                // Indicators are refreshed before Calculate, and Calculate is gated by
                // CanCalculate, which needs a start point and a distance.
                this.UpdateVisualIndicators(null);
                this.Calculate();
            }
        }

        public string AzimuthText
        {
            // Tracks SelectedMethod; the selector change handler raises a change for this property
            // so the label updates.
            get { return this.IsAngleRightActive ? Resources.Cogo_Angle_Right : Resources.Cogo_Azimuth; }
        }

        public double HorizontalDistance
        {
            get { return this.horizontalDistance; }
            set
            {
                if (MathPrecision.AlmostEqual(value, this.horizontalDistance))
                {
                    return;
                }

                this.horizontalDistance = value;
                this.NotifyOfPropertyChange(nameof(this.HorizontalDistance));
                this.UpdateVisualIndicators(null);
                this.Calculate();
            }
        }

        public bool IsAngleRightActive
        {
            get { return this.SelectedMethod == CogoTraverseMethod.AngleRight; }
        }

        /// <summary>
        /// The method cannot be switched for a hidden COGO point or when the whole view model is
        /// read-only.
        /// </summary>
        public bool IsTraverseMethodKindReadOnly
        {
            get { return this.IsCOGOHiddenPoint || this.IsReadOnly; }
        }

        public double Offset
        {
            get { return this.offset; }
            set
            {
                if (MathPrecision.AlmostEqual(value, this.offset))
                {
                    return;
                }

                this.offset = value;
                this.NotifyOfPropertyChange(nameof(this.Offset));
                this.UpdateVisualIndicators(null);
                this.Calculate();
            }
        }

        public EnumViewModel TraverseMethodKind
        {
            get { return this.traverseMethodKind; }
        }

        private CogoTraverseMethod SelectedMethod
        {
            // Casts the selector's current value, so it expects an item to be selected at all
            // times.
            get { return (CogoTraverseMethod)this.TraverseMethodKind.SelectedItem.Value; }
        }

        #endregion Properties

        #region Methods

        public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            var layerStyledShapes = new List<LayeredStyledShape>();

            // Any method other than these two yields an empty list.
            switch (this.SelectedMethod)
            {
                case CogoTraverseMethod.Bearing:
                    layerStyledShapes.AddRange(this.GetBearingAndDistancePreviewShapes(cogoParameter, mousePosition));
                    break;

                case CogoTraverseMethod.AngleRight:
                    layerStyledShapes.AddRange(this.GetPreviewAngleRightShapes(cogoParameter, mousePosition));
                    break;
            }

            return layerStyledShapes.WhereNotNull();
        }

        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            var layerStyledShapes = new List<LayeredStyledShape>();

            LineSegment lineResult;
            // In AngleRight mode the reference line is built from the start point oriented by the
            // backsight, and both picked points are drawn. In Bearing mode the base result shapes
            // are used and the line depends only on the start point and azimuth.
            if (this.SelectedMethod == CogoTraverseMethod.AngleRight)
            {
                lineResult = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.SecondPoint, this.Azimuth, this.Offset, false);

                var shape1 = CogoShapeFactory.GetPreviewPointShape(this.DocumentContext, this.FirstPoint, Resources.Cogo_Shape_First).ToCogoStyleShape(this.DocumentContext);
                var shape2 = CogoShapeFactory.GetPreviewPointShape(this.DocumentContext, this.SecondPoint, Resources.Cogo_Intersection_Backsight_Point).ToCogoStyleShape(this.DocumentContext);

                layerStyledShapes.Add(shape1);
                layerStyledShapes.Add(shape2);
            }
            else
            {
                layerStyledShapes.AddRange(base.GetResultShapes(cogoParameter, cogoResult).WhereNotNull());

                lineResult = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.Azimuth, this.Offset, false);
            }

            if (lineResult != null)
            {
                // Connects the start of the reference line to the computed technical point,
                // drawing the leg that was just computed.
                var resultShape = CogoShapeFactory.GetLine(this.DocumentContext, lineResult.Start, cogoResult.TechnicalPoint, 0d).ToCogoStyleShape(this.DocumentContext);

                layerStyledShapes.Add(resultShape);
            }

            return layerStyledShapes.WhereNotNull();
        }

        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            // The base check runs first, and an item it rejects is not used in either mode.
            if (!this.CanPickItem(item))
            {
                return;
            }

            switch (this.SelectedMethod)
            {
                case CogoTraverseMethod.Bearing:
                    this.PickItemAzimuthMode(item);
                    break;

                case CogoTraverseMethod.AngleRight:
                    this.PickItemAngleRightMode(item);
                    break;
            }
        }

        /// <summary>
        /// Fields are assigned directly to avoid three separate recalculations; the offset becomes
        /// 0 rather than NaN, and base.Reset runs last.
        /// </summary>
        public override void Reset()
        {
            this.azimuth = double.NaN;
            this.horizontalDistance = double.NaN;
            this.offset = 0d;

            base.Reset();
        }

        /// <summary>
        /// The azimuth may still be NaN here, and in AngleRight mode the backsight point is not
        /// checked; only the start point, the distance and a document context are required.
        /// </summary>
        protected override bool CanCalculate()
        {
            if (!base.CanCalculate())
            {
                return false;
            }

            if (this.FirstPoint == null)
            {
                return false;
            }

            if (double.IsNaN(this.HorizontalDistance))
            {
                return false;
            }

            return this.DocumentContext != null;
        }

        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            // Reuses the traverse parameter view model of the current application when one exists;
            // otherwise it boxes a new CogoTraverseParameter. In both cases every field is then
            // overwritten from the current state.
            var applicationViewModel = this.Application != null ? this.Application.ApplicationViewModel : null;
            var parameter = applicationViewModel != null ? applicationViewModel.Parameter as CogoTraverseParameterViewModel : null;
            if (parameter == null)
            {
                parameter = (CogoTraverseParameterViewModel)SproutDomainViewModel.Box(new CogoTraverseParameter());
            }

            // Both points are converted through CreateParameterPoint; the backsight is passed even
            // in Bearing mode, where it may be null.
            parameter.DistanceKind = (CogoDistanceKind)this.SelectedDistanceType.Value;
            parameter.Point = this.CreateParameterPoint(this.FirstPoint);
            parameter.BacksightPoint = this.CreateParameterPoint(this.SecondPoint);
            parameter.Angle = this.Azimuth;
            parameter.Distance = this.HorizontalDistance;
            parameter.Offset = this.Offset;
            parameter.Method = this.SelectedMethod;
            parameter.HeightCalculationKind = (CogoHeightCalculationKind)this.HeightKindViewModel.SelectedItem.Value;

            return parameter;
        }

        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // Any parameter type other than CogoTraverseParameter is rejected with an
            // ArgumentException.
            var parameter = application.Parameter as CogoTraverseParameter;
            if (parameter == null)
            {
                throw new ArgumentException(@"The parameter must be of type CogoTraverseParameter", @"application");
            }

            // The method is set before the values. If IsInitializingState is set at that point,
            // the selector handler skips Reset and does not clear the values assigned after it;
            // each of those setters then recalculates.
            this.TraverseMethodKind.Value = parameter.Method;
            this.FirstPoint = parameter.Point;
            this.SecondPoint = parameter.BacksightPoint;
            this.Azimuth = parameter.Angle;
            this.HorizontalDistance = parameter.Distance;
            this.Offset = parameter.Offset;

            base.InitializeStateOverride(application);
        }

        protected override void OnSaveSucceeded(IOperation operation)
        {
            // Hidden COGO points keep the base behaviour; otherwise the view is cleared and the
            // saved point becomes the start of the next leg.
            if (this.IsCOGOHiddenPoint)
            {
                base.OnSaveSucceeded(operation);
            }
            else
            {
                string pointId;
                var application = operation.Context.Entity as ICogoApplication;

                // The point id comes from the first point result of the saved entity, falling back
                // to the current application's selected result, and then to an empty string.
                if (application != null && application.Results.OfType<ICogoPointResult>().Any())
                {
                    pointId = (string)application.Results.OfType<ICogoPointResult>().First().TechnicalPoint.Id();
                }
                else
                {
                    var selectedResult = this.Application != null ? this.Application.SelectedResult : null;
                    pointId = (selectedResult != null ? (string)selectedResult.TechnicalPoint.Id : null) ?? string.Empty;
                }

                if (this.ShapeManager != null)
                {
                    this.ShapeManager.ClearTemporaryShapes();
                }

                // The graphical results of the finished application are handed to UpdateShapes so
                // the saved shapes are redrawn.
                var identifiables = this.Application != null ? this.Application.Results.Select(x => (Identifyable)x.GraphicalResult) : null;

                if (this.ShapeManager != null)
                {
                    this.ShapeManager.UpdateShapes(null, null, identifiables);
                }

                ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();

                // Detaching the application makes the next calculation start a new one instead of
                // editing the saved one.
                this.Application = null;

                // The old start point is captured before it is replaced. For example, after the
                // leg A to B is saved, B becomes the start point and, in AngleRight mode, A
                // becomes the backsight.
                var backsightPoint = this.FirstPoint;
                this.FirstPoint = this.DocumentContext.QueryCache.TechnicalPoints.Find(pointId);

                if (this.IsAngleRightActive)
                {
                    this.SecondPoint = backsightPoint;
                }

                // The angle and distance are not cleared here, so this recalculation reuses the
                // previous leg's values from the new station.
                this.Calculate();
            }
        }

        /// <summary>
        /// The preview follows the same stages as the picks: no start point gives only an empty
        /// list, and each later stage adds the guide for the next value to enter.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetBearingAndDistancePreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            var layerStyledShapes = new List<LayeredStyledShape>();

            if (this.FirstPoint == null)
            {
                return layerStyledShapes;
            }

            // With the azimuth known but no distance, the ray along the azimuth is drawn together
            // with a circle around the start point that follows the mouse.
            if (!double.IsNaN(this.Azimuth) && double.IsNaN(this.HorizontalDistance))
            {
                var azimuthLine = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.Azimuth, 0d, true).ToCogoStyleShape(this.DocumentContext);
                layerStyledShapes.Add(azimuthLine);
                var circle = CogoShapeFactory.GetCircleShape(this.DocumentContext, this.FirstPoint, mousePosition).ToCogoStyleShape(this.DocumentContext);
                layerStyledShapes.Add(circle);
            }
            else if (mousePosition.HasValue && double.IsNaN(this.Azimuth))
            {
                var azimuthShape = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, mousePosition);
                if (azimuthShape != null)
                {
                    layerStyledShapes.AddRange(azimuthShape.GetShapes().Select(x => (LayeredStyledShape)x.ToCogoStyleShape(this.DocumentContext)).WhereNotNull());
                }
            }

            // Once both values are known, the segment runs from the start point to the point at
            // the entered distance along the azimuth line; the offset is not applied here (0 is
            // passed).
            if (!double.IsNaN(this.HorizontalDistance) && !double.IsNaN(this.Azimuth))
            {
                var lineSegment = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.Azimuth, 0d, false).GetPointAtLength(this.horizontalDistance);
                var line = new LineSegment(this.FirstPoint, lineSegment, DimensionKind.XYZ).ToCogoStyleShape(this.DocumentContext);
                layerStyledShapes.Add(line);
            }

            // Base preview shapes are appended after the method-specific ones.
            var baseLayerStyledShapes = base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull();
            layerStyledShapes.AddRange(baseLayerStyledShapes);

            return layerStyledShapes.WhereNotNull();
        }

        /// <summary>
        /// Unlike the Bearing preview, this one has no early return for a missing start point; any
        /// null shapes are filtered out by WhereNotNull at the end.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetPreviewAngleRightShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            var layerStyledShapes = new List<LayeredStyledShape>();
            CogoAzimuthShape cogoAzimuthShape = null;
            // Once the angle is known, the line from the start point, turned from the backsight by
            // the angle and shifted by the offset, replaces the interactive angle indicator.
            if (!double.IsNaN(this.Azimuth))
            {
                var shapeResult = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.SecondPoint, this.Azimuth, this.Offset, true).ToCogoStyleShape(this.DocumentContext);
                layerStyledShapes.Add(shapeResult);
            }
            else if (mousePosition.HasValue)
            {
                cogoAzimuthShape = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, this.SecondPoint, mousePosition);
            }

            if (cogoAzimuthShape != null)
            {
                layerStyledShapes.AddRange(cogoAzimuthShape.GetShapes().Select(x => (LayeredStyledShape)x.ToCogoStyleShape(this.DocumentContext)).WhereNotNull());
            }

            // A circle that follows the mouse is drawn while the distance is still missing; once
            // the distance is entered, a fixed circle of that radius is drawn instead.
            if (double.IsNaN(this.HorizontalDistance) && !double.IsNaN(this.Azimuth))
            {
                var circleShape = CogoShapeFactory.GetCircleShape(this.DocumentContext, this.FirstPoint, mousePosition).ToCogoStyleShape(this.DocumentContext);
                layerStyledShapes.Add(circleShape);
            }
            else if (!double.IsNaN(this.HorizontalDistance))
            {
                var circleShape = CogoShapeFactory.GetCircleShape(this.DocumentContext, this.FirstPoint, this.HorizontalDistance).ToCogoStyleShape(this.DocumentContext);
                layerStyledShapes.Add(circleShape);
            }

            //Start point
            var preview1 = CogoShapeFactory.GetPreviewPointShape(this.DocumentContext, this.FirstPoint, Resources.Cogo_Shape_First).ToCogoStyleShape(this.DocumentContext);

            //Backsight point
            var preview2 = CogoShapeFactory.GetPreviewPointShape(this.DocumentContext, this.SecondPoint, Resources.Cogo_Intersection_Backsight_Point).ToCogoStyleShape(this.DocumentContext);

            layerStyledShapes.Add(preview1);
            layerStyledShapes.Add(preview2);

            return layerStyledShapes.WhereNotNull();
        }

        private void OnTraverseMethodKindViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // AzimuthText is raised with a string literal, while IsAngleRightActive uses nameof;
            // both labels depend on the new method.
            this.NotifyOfPropertyChange(nameof(this.IsAngleRightActive));
            this.NotifyOfPropertyChange("AzimuthText");

            // While the state is loaded from a stored parameter, the reset is skipped so the
            // loaded values survive.
            if (this.IsInitializingState)
            {
                return;
            }

            // Switching method outside initialization clears the angle, distance and offset,
            // because an azimuth and a right angle are not interchangeable.
            this.Reset();
        }

        /// <summary>
        /// Each click fills the first missing item in this order: start point, backsight point,
        /// angle, distance. Once all four are set, further clicks change nothing.
        /// </summary>
        private void PickItemAngleRightMode(IIntersectionResult item)
        {
            IPoint3 worldPos;
            IDataSource pickedDataSource;
            this.GetPickedObject(item, out worldPos, out pickedDataSource);

            // A click that resolves to no world position is ignored and does not advance the
            // sequence.
            if (worldPos == null)
            {
                return;
            }

            if (this.FirstPoint == null)
            {
                this.FirstDataSource = pickedDataSource;
                this.FirstPoint = worldPos;
                return;
            }

            if (this.SecondPoint == null)
            {
                this.SecondDataSource = pickedDataSource;
                this.SecondPoint = worldPos;
                return;
            }

            if (double.IsNaN(this.Azimuth))
            {
                var shape = (CogoAzimuthShape)CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, this.SecondPoint, worldPos);
                if (shape != null)
                {
                    // The sector angle between the backsight direction and the clicked point is
                    // stored as a magnitude, so clicks on either side give the same positive
                    // angle.
                    this.Azimuth = System.Math.Abs(shape.SectorAngle);
                }

                return;
            }

            if (double.IsNaN(this.HorizontalDistance))
            {
                // The distance is measured from the start point to the clicked position through
                // GetDistance, which uses the base class's distance rules.
                this.HorizontalDistance = this.GetDistance(this.FirstPoint, worldPos);
            }
        }

        /// <summary>
        /// Same sequence as in AngleRight mode but without a backsight: start point, then azimuth,
        /// then distance.
        /// </summary>
        private void PickItemAzimuthMode(IIntersectionResult item)
        {
            IPoint3 worldPos;
            IDataSource pickedDataSource;
            this.GetPickedObject(item, out worldPos, out pickedDataSource);

            if (worldPos == null)
            {
                return;
            }

            if (this.FirstPoint == null)
            {
                this.FirstDataSource = pickedDataSource;
                this.FirstPoint = worldPos;
                return;
            }

            if (double.IsNaN(this.Azimuth))
            {
                // If no azimuth shape can be built for this click, the azimuth stays NaN and the
                // next click tries again.
                var shape = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, worldPos);
                if (shape == null)
                {
                    return;
                }

                this.Azimuth = System.Math.Abs(shape.SectorAngle);
                return;
            }

            if (double.IsNaN(this.HorizontalDistance))
            {
                this.HorizontalDistance = this.GetDistance(this.FirstPoint, worldPos);
            }
        }

        #endregion Methods
    }
}
