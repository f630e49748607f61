/*
 * Abstract base view model for computing a line segment, either from two picked points or from a
 * first point plus an azimuth and a horizontal distance. The selected construction kind decides
 * how picks are handled, which preview shapes are built, and whether the second point is derived
 * rather than picked. Picks fill FirstPoint first, then either SecondPoint, or Azimuth followed by
 * HorizontalDistance. Setting either value recomputes the second point through SetSecondPoint and
 * then calls Calculate. Changing the construction kind clears all input, except while
 * InitializeStateOverride restores an existing line parameter. GetOrCreateParameterVM writes the
 * current choices and the resulting line back into the parameter view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Math = System.Math;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.ViewModels
{
    /// <summary>
    /// Shared state and behaviour for the two line construction modes; derived classes provide the
    /// concrete method kind through the constructor.
    /// </summary>
    public abstract class LineCalculationBaseViewModel : ComputePointsMethodBaseViewModel
    {
        #region Fields

        /// <summary>
        /// NaN marks a value that has not been entered yet. The constructor and Reset set it back
        /// to NaN, and picking, preview and SetSecondPoint all branch on that.
        /// </summary>
        private double azimuth;
        private double horizontalDistance;

        /// <summary>
        /// Holds the chosen CogoLineSegmentConstructionKind. It starts at TwoPoints, and its
        /// property changes drive OnLineDefinitionChanged.
        /// </summary>
        private readonly EnumViewModel lineDefinitionMethodKind;

        #endregion Fields

        #region constructors and destructors

        protected LineCalculationBaseViewModel(IDocumentContext documentContext, ICogoCalculation calculation, ShapeManager shapeManager, ComputePointsMethodKind method)
                : base(documentContext, calculation, shapeManager, method)
        {
            this.azimuth = double.NaN;
            this.horizontalDistance = double.NaN;

            // The DisplayPredicate keeps the enum member whose numeric value is 0 out of the
            // offered choices.
            this.lineDefinitionMethodKind = new EnumViewModel(typeof(CogoLineSegmentConstructionKind), CogoLineSegmentConstructionKind.TwoPoints)
            {
                DisplayPredicate = value => (CogoLineSegmentConstructionKind) value != 0
            };
            // Any property change on the enum view model, not only a new selection, reaches
            // OnLineDefinitionChanged.
            this.LineDefinitionMethodKind.PropertyChanged += this.OnLineDefinitionChanged;
        }

        #endregion

        #region properties

        public double Azimuth
        {
            get
            {
                return this.azimuth;
            }

            set
            {
                // Values that are almost equal are ignored, so a repeated or rounded entry raises
                // no notification and does not recalculate.
                if (MathPrecision.AlmostEqual(value, this.azimuth))
                {
                    return;
                }

                this.azimuth = value;
                this.NotifyOfPropertyChange(nameof(Azimuth));

                // The order matters: indicators are refreshed first, then the second point is
                // derived from azimuth and distance, so Calculate sees the new SecondPoint.
                this.UpdateVisualIndicators(null);
                this.SetSecondPoint();
                this.Calculate();
            }
        }

        public double HorizontalDistance
        {
            get
            {
                return this.horizontalDistance;
            }

            set
            {
                if (MathPrecision.AlmostEqual(value, this.horizontalDistance))
                {
                    return;
                }

                // Mirrors the Azimuth setter. SetSecondPoint only acts once both values are
                // non-NaN, so entering just one of them leaves SecondPoint untouched.
                this.horizontalDistance = value;
                this.NotifyOfPropertyChange(nameof(HorizontalDistance));

                this.UpdateVisualIndicators(null);
                this.SetSecondPoint();
                this.Calculate();
            }
        }

        public bool IsBearingAndDistanceActive
        {
            get
            {
                // Change notification for this property is raised explicitly in
                // InitializeStateOverride, because it is computed from the selection.
                return this.SelectedLineDefinitionMethod == CogoLineSegmentConstructionKind.BearingAndDistance;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the method type is readonly.
        /// </summary>
        public bool IsLineDefinitionMethodKindReadOnly
        {
            // The kind cannot be changed in read-only mode or for a COGO hidden point.
            get { return this.IsReadOnly || this.IsCOGOHiddenPoint; }
        }

        public bool IsTwoPointsActive
        {
            get
            {
                return this.SelectedLineDefinitionMethod == CogoLineSegmentConstructionKind.TwoPoints;
            }
        }

        public EnumViewModel LineDefinitionMethodKind
        {
            get
            {
                return this.lineDefinitionMethodKind;
            }
        }

        protected CogoLineSegmentConstructionKind SelectedLineDefinitionMethod
        {
            get
            {
                // Casts the selected item's value back to the enum. A selection must exist
                // whenever this is read.
                return (CogoLineSegmentConstructionKind)this.LineDefinitionMethodKind.SelectedItem.Value;
            }
        }

        #endregion properties

        #region interface implementations

        /// <summary>
        /// Dispatches on the construction kind. Any other kind falls back to the base previews.
        /// </summary>
        public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            switch (this.SelectedLineDefinitionMethod)
            {
                case CogoLineSegmentConstructionKind.TwoPoints:
                    return this.GetTwoPointsPreviewShapes(cogoParameter, mousePosition);
                case CogoLineSegmentConstructionKind.BearingAndDistance:
                    return this.GetBearingAndDistancePreviewShapes(cogoParameter, mousePosition);
                default:
                    return base.GetPreviewShapes(cogoParameter, mousePosition);
            }
        }

        /// <summary>
        /// Results do not depend on the construction kind. In bearing-and-distance mode SecondPoint
        /// has already been derived by SetSecondPoint, so the same two-point line serves both
        /// modes.
        /// </summary>
        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            return this.GetTwoPointsResultsShapes(cogoParameter, null);
        }

        /// <summary>
        /// Picks are routed by construction kind. With any other kind, a pickable item is ignored.
        /// </summary>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            if (!this.CanPickItem(item))
            {
                return;
            }

            var activePointType = this.SelectedLineDefinitionMethod;
            if (activePointType == CogoLineSegmentConstructionKind.TwoPoints)
            {
                this.PickTwoPoints(item);
                return;
            }

            if (activePointType == CogoLineSegmentConstructionKind.BearingAndDistance)
            {
                this.PickDistanceAndBearing(item);
            }
        }

        public override void Reset()
        {
            // The backing fields are written directly, bypassing the setters, so no notification,
            // SetSecondPoint or Calculate runs before the base reset.
            this.azimuth = double.NaN;
            this.horizontalDistance = double.NaN;

            base.Reset();
        }

        protected override bool CanCalculate()
        {
            // Calculation needs both end points and a document context on top of the base
            // conditions.
            return base.CanCalculate() && this.FirstPoint != null && this.SecondPoint != null && this.DocumentContext != null;
        }

        /// <summary>
        /// Updates (or creates, if necessary) the CogoParameterViewModel with the currently selected
        /// parameterization and input values in this view model.
        /// </summary>
        /// <returns>
        /// The updated or created view model.
        /// </returns>
        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            // Reuses the application's current parameter view model when it is already a
            // line-segment parameter. Otherwise a fresh CogoLineSegmentCalculationParameter is
            // boxed into a view model.
            CogoLineSegmentCalculationParameterViewModel lineParameter =
                    (this.Application?.ApplicationViewModel?.Parameter) is CogoLineSegmentCalculationParameterViewModel
                            ? (CogoLineSegmentCalculationParameterViewModel)this.Application.ApplicationViewModel.Parameter
                            : (CogoLineSegmentCalculationParameterViewModel)SproutDomainViewModel.Box(new CogoLineSegmentCalculationParameter());

            lineParameter.DistanceKind = (CogoDistanceKind)this.SelectedDistanceType.Value;
            lineParameter.LineSegmentConstructionKind = this.SelectedLineDefinitionMethod;
            lineParameter.HeightCalculationKind = (CogoHeightCalculationKind)this.HeightKindViewModel.SelectedItem.Value;

            // The curve is only written when both points exist. If an existing parameter was
            // reused and either point is missing, its previous curve stays as it was.
            if (this.FirstPoint != null)
            {
                if (this.SecondPoint != null)
                {
                    var line = new LineSegment(this.FirstPoint, this.SecondPoint);
                    lineParameter.Curve = CreateParameterCurve(line);
                }
            }

            return lineParameter;
        }

        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // Only a CogoLineSegmentCalculationParameter is accepted; any other parameter type
            // throws an ArgumentException.
            var lineParameter = application.Parameter as CogoLineSegmentCalculationParameter;

            if (lineParameter != null)
            {
                // OnLineDefinitionChanged skips its reset while IsInitializingState is true, which
                // keeps the points restored on the next lines.
                this.LineDefinitionMethodKind.Value = lineParameter.LineSegmentConstructionKind;
                this.NotifyOfPropertyChange("IsBearingAndDistanceActive");

                this.FirstPoint = lineParameter.Curve.GetStartPoint();
                this.SecondPoint = (IPoint3)lineParameter.Curve.GetEndPoint();
            }
            else
            {
                throw new ArgumentException("The application parameter type is not allowed", "application");
            }

            // HorizontalDistance is set before Azimuth. In bearing mode SecondPoint is therefore
            // recomputed only when Azimuth is also set, because SetSecondPoint waits for both
            // values.
            this.HorizontalDistance = this.GetDistance(this.FirstPoint, this.SecondPoint);

            var azimuthShape = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, this.SecondPoint) as CogoAzimuthShape;
            if (azimuthShape != null)
            {
                // The azimuth is the absolute sector angle of the shape drawn from the first point
                // to the second, the same rule that picking uses.
                this.Azimuth = System.Math.Abs(azimuthShape.SectorAngle);
            }

            base.InitializeStateOverride(application);
        }

        #endregion interface implementations

        #region methods

        /// <summary>
        /// Builds previews in stages. With no first point the list is empty. With an azimuth but no
        /// distance, it shows the azimuth line and a circle around the first point toward the
        /// mouse. With no azimuth yet, it shows an azimuth shape toward the mouse. Once both values
        /// exist, it shows the final segment. Base previews are appended in every non-empty case.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetBearingAndDistancePreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            var likedStyledShapeList = new List<LayeredStyledShape>();
            CogoAzimuthShape cogoAzimuth = null;

            if (this.FirstPoint == null)
            {
                return likedStyledShapeList;
            }

            if (!Double.IsNaN(this.Azimuth) && Double.IsNaN(this.HorizontalDistance))
            {
                // get azimuth line preview
                var likedStyledShapeLine = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.Azimuth).ToCogoStyleShape(this.DocumentContext);
                likedStyledShapeList.Add(likedStyledShapeLine);

                // get mousePosition circle preview
                var likedStyledShapeCircle = CogoShapeFactory.GetCircleShape(this.DocumentContext, this.FirstPoint, mousePosition).ToCogoStyleShape(this.DocumentContext);
                likedStyledShapeList.Add(likedStyledShapeCircle);
            }
            else if (mousePosition != null && Double.IsNaN(this.Azimuth))
            {
                // get azimuth preview
                cogoAzimuth = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, mousePosition);
                if (cogoAzimuth != null)
                {
                    likedStyledShapeList.AddRange(cogoAzimuth.GetShapes().Select(x => x.ToCogoStyleShape(this.DocumentContext)).WhereNotNull());
                }
            }

            if (!Double.IsNaN(this.HorizontalDistance) && !Double.IsNaN(this.Azimuth))
            {
                // get line with azimuth and horiz distance preview
                var lineSegment = (Curve)CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.Azimuth, 0, false);
                var point = lineSegment.GetPointAtLength(this.HorizontalDistance);
                var pt = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, point, 0);
                var likedStyledShape = pt.ToCogoStyleShape(this.DocumentContext);
                likedStyledShapeList.Add(likedStyledShape);
            }

            var additionalLikedStyledShapeList = base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull();
            likedStyledShapeList.AddRange(additionalLikedStyledShapeList);

            return likedStyledShapeList.WhereNotNull();
        }

        /// <summary>
        /// Draws the segment between the two points once both are set, followed by the base
        /// previews.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetTwoPointsPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            var likedStyledShapeList = new List<LayeredStyledShape>();
            if (this.FirstPoint != null && this.SecondPoint != null)
            {
                // get line between P1 and P2 preview in two point mode
                LayeredStyledShape likedStyledShape = CogoShapeFactory.GetLine(this.DocumentContext, this.FirstPoint, this.SecondPoint).ToCogoStyleShape(this.DocumentContext);
                likedStyledShapeList.Add(likedStyledShape);
            }

            // get previews from base class
            IEnumerable<LayeredStyledShape> additionalLikedStyledShapeList = base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull();
            likedStyledShapeList.AddRange(additionalLikedStyledShapeList);

            return likedStyledShapeList.WhereNotNull();
        }

        /// <summary>
        /// The result line is drawn in 2D at the local grid height. It is empty until both points
        /// exist.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetTwoPointsResultsShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            var likedStyledShapeList = new List<LayeredStyledShape>();

            if (this.FirstPoint == null || this.SecondPoint == null)
            {
                return likedStyledShapeList;
            }

            double gridHeight = this.ComputeLocalGridHeigth();

            var resultLine = CogoShapeFactory.Get2DLine(this.DocumentContext, this.FirstPoint, this.SecondPoint, 0, gridHeight);
            var likedStyledShape = resultLine.ToCogoStyleShape(this.DocumentContext);
            likedStyledShapeList.Add(likedStyledShape);

            IEnumerable<LayeredStyledShape> additionalLikedStyledShapeList = base.GetPreviewShapes(cogoParameter, mousePosition).WhereNotNull();
            likedStyledShapeList.AddRange(additionalLikedStyledShapeList);

            return likedStyledShapeList.WhereNotNull();
        }

        /// <summary>
        /// The handler does not inspect which property changed. Every change outside initialization
        /// resets all input and refreshes the TwoPoints flag.
        /// </summary>
        private void OnLineDefinitionChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.IsInitializingState)
            {
                return;
            }

            this.Reset();
            this.NotifyOfPropertyChange("IsTwoPointsActive");
        }

        /// <summary>
        /// Handles successive picks. The first pick sets FirstPoint. The second sets Azimuth from
        /// the first point toward the picked point. The third sets HorizontalDistance as the
        /// distance to that pick. Further picks are ignored until a reset. For example, picks A, B
        /// and C give an azimuth from A toward B and the distance from A to C.
        /// </summary>
        private void PickDistanceAndBearing(IIntersectionResult item)
        {
            IPoint3 picked;
            IDataSource pickedDataSource;
            this.GetPickedObject(item, out picked, out pickedDataSource);

            if (picked == null)
            {
                return;
            }

            if (this.FirstPoint == null)
            {
                this.FirstDataSource = pickedDataSource;
                this.FirstPoint = picked;
                return;
            }

            if (Double.IsNaN(this.Azimuth))
            {
                var cogoUi = CogoShapeFactory.GetAzimuthShape(this.DocumentContext, this.FirstPoint, picked);

                // If no azimuth shape can be built for this pair, the pick is dropped and Azimuth
                // stays NaN.
                if (cogoUi == null)
                {
                    return;
                }

                this.Azimuth = System.Math.Abs(cogoUi.SectorAngle);
                return;
            }

            // Once a distance exists, later picks are ignored.
            if (!Double.IsNaN(this.HorizontalDistance))
            {
                return;
            }

            this.HorizontalDistance = this.GetDistance(this.FirstPoint, picked);
        }

        /// <summary>
        /// The first pick sets FirstPoint and the second sets SecondPoint, each with its data
        /// source. Later picks change nothing until a reset.
        /// </summary>
        private void PickTwoPoints(IIntersectionResult item)
        {
            IPoint3 picked;
            IDataSource pickedDataSource;

            this.GetPickedObject(item, out picked, out pickedDataSource);

            if (picked == null)
            {
                return;
            }

            if (this.FirstPoint == null)
            {
                this.FirstDataSource = pickedDataSource;
                this.FirstPoint = picked;
                return;
            }

            if (this.SecondPoint != null)
            {
                return;
            }

            this.SecondDataSource = pickedDataSource;
            this.SecondPoint = picked;
        }

        /// <summary>
        /// Derives SecondPoint only in bearing-and-distance mode, and only with a first point, a
        /// document context, and both Azimuth and HorizontalDistance entered. Otherwise it returns
        /// without changes.
        /// </summary>
        private void SetSecondPoint()
        {
            if (this.SelectedLineDefinitionMethod != CogoLineSegmentConstructionKind.BearingAndDistance || this.FirstPoint == null)
            {
                return;
            }

            if (this.DocumentContext == null || Double.IsNaN(this.Azimuth) || Double.IsNaN(this.HorizontalDistance))
            {
                return;
            }

            IPosition firstPosition = null;
            // A technical point supplies its own position. Any other point is wrapped as a
            // position in the local grid.
            var firstPositionData = this.FirstPoint as ITechnicalPoint;
            if (firstPositionData != null)
            {
                firstPosition = firstPositionData.Position;
            }

            if (firstPosition == null)
            {
                firstPosition = new Position(CoordinateReferenceSystem.LocalGrid, this.FirstPoint);
            }

            var dataSourcePosition = new DataSourcedPosition(this.FirstDataSource, firstPosition);
            IPosition result = firstPosition;
            // SecondPoint is replaced only when ComputePosition succeeds. On failure the previous
            // second point is kept.
            if (CogoPositionCalculation.ComputePosition(this.DocumentContext.Perspective.TransformationSetProvider, dataSourcePosition, this.Azimuth, this.horizontalDistance, 0, CogoDistanceKind.Horizontal, out result))
            {
                this.SecondPoint = result;
            }
        }

        #endregion methods
    }
}
