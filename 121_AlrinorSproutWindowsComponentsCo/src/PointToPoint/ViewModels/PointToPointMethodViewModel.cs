/*
 * Measures between two points picked in the 3D view. PickItem turns a scan point, an image tile
 * point (its height optionally replaced by SRTM elevation), a technical point or plain geometry
 * into an IPoint3, and fills FirstPoint, then SecondPoint. Each point setter redraws the temporary
 * preview shapes and calls Calculate. Once both points are set and the perspective is live,
 * Calculate runs the injected calculation and puts one result view model per point-to-point result
 * at the top of the shared Results collection. Two EnumViewModel selectors provide the distance
 * kind and the mode; changing the distance kind recalculates with the current points, and the mode
 * decides what a third pick does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Cogo.PointToPoint.ViewModels
{
    internal class PointToPointMethodViewModel : CogoMethodBaseViewModel
    {
        private IPoint3 firstPoint;
        private IPoint3 secondPoint;
        private readonly EnumViewModel _distanceKindViewModel;
        private readonly EnumViewModel _pointToPointMeasureKindViewModel;
        /// <summary>
        /// Supplied by the caller, not created here, so Reset and RemoveResult change the caller's
        /// collection too.
        /// </summary>
        private readonly BindableCollection<ICogoResultViewModel> results;

        public PointToPointMethodViewModel(IDocumentContext documentContext, ICogoCalculation calculation, ShapeManager shapeManager,
            BindableCollection<ICogoResultViewModel> results,
            CogoDistanceKind cogoDistanceKind = CogoDistanceKind.Grid,
            PointToPointModeKind pointToPointModeKind = PointToPointModeKind.Radial, IPoint3 startPoint = null, IPoint3 endPoint = null)
            : base(documentContext, calculation, shapeManager)
        {
            // The distance selector uses DisplayPredicate to offer only Ellipsoidal, LocalGround
            // and Grid, with labels from NameSelector; the mode selector is built without a
            // predicate or name selector.
            _distanceKindViewModel = new EnumViewModel(typeof(CogoDistanceKind), cogoDistanceKind, DisplayPredicate, NameSelector);
            // Subscribed before Initialize runs, so any later change of the selected distance kind
            // triggers a recalculation.
            CogoDistanceKindViewModel.PropertyChanged += OnSelectedDistanceKindChanged;
            _pointToPointMeasureKindViewModel = new EnumViewModel(typeof(PointToPointModeKind), pointToPointModeKind);
            this.results = results;
            // Runs last because Calculate reads CogoDistanceKind and Results, which must already
            // exist.
            Initialize(startPoint, endPoint);
        }

        public EnumViewModel CogoDistanceKindViewModel
        {
            get { return _distanceKindViewModel; }
        }

        public IPoint3 FirstPoint
        {
            get { return firstPoint; }
            set
            {
                // Picking the same point again returns here, so it neither redraws nor adds a
                // duplicate result.
                if (Equals(value, firstPoint))
                    return;

                firstPoint = value;
                // Calculate returns early unless SecondPoint is also set, so setting only this
                // point just redraws the markers.
                UpdateVisualIndicators(null);
                Calculate();

                // Raised even when Calculate returned early and added nothing.
                NotifyOfPropertyChange("Results");
            }
        }

        public EnumViewModel PointToPointMeasureKindViewModel
        {
            get { return _pointToPointMeasureKindViewModel; }
        }

        public BindableCollection<ICogoResultViewModel> Results
        {
            get { return results; }
        }

        public IPoint3 SecondPoint
        {
            get { return secondPoint; }
            set
            {
                if (Equals(value, secondPoint))
                    return;

                secondPoint = value;
                UpdateVisualIndicators(null);
                Calculate();

                NotifyOfPropertyChange("Results");
            }
        }

        internal CogoDistanceKind CogoDistanceKind
        {
            get
            {
                var selectedItem = CogoDistanceKindViewModel?.SelectedItem;

                // Falls back to Grid when nothing is selected or the selected value is not a
                // CogoDistanceKind.
                var value = (selectedItem == null) ? null : ((EnumValue)selectedItem).Value;
                return value is CogoDistanceKind ? (CogoDistanceKind)value : CogoDistanceKind.Grid;
            }
        }

        internal PointToPointModeKind ModeKind
        {
            get
            {
                var selectedItem = PointToPointMeasureKindViewModel?.SelectedItem;

                var value = (selectedItem == null) ? null : ((EnumValue)selectedItem).Value;
                // Falls back to Radial when nothing is selected or the value is not a
                // PointToPointModeKind.
                return value is PointToPointModeKind ? (PointToPointModeKind)value : PointToPointModeKind.Radial;
            }
        }

        public override bool CanPickItem(IIntersectionResult item)
        {
            var intersectable = item?.Intersectable;
            // A null item gives false, since every check fails on null. PickItem's last branch
            // relies on this test: a hit that reaches it is an IPoint2.
            return item is IScanPointIntersectionResult || item is IImageTilePointIntersectionResult || typeof(ITechnicalPoint).IsAssignableFrom(item?.Reference?.RootType) || intersectable is IPoint2;
        }

        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            if (!CanPickItem(item))
                return;

            IPoint3 point3 = null;

            if (item is IScanPointIntersectionResult scanPointIntersectionResult)
            {
                point3 = scanPointIntersectionResult.Point;
            }
            else if (item is IImageTilePointIntersectionResult tilePointIntersectionResult)
            {
                point3 = tilePointIntersectionResult.Point;

                // The tile point is converted from the local grid to WGS84. When relief is enabled
                // in the user settings, its height is replaced by the SRTM elevation at that X and
                // Y, using bicubic interpolation and a token that cannot cancel.
                var wgs84Position = new ExtendedPosition(new Position(CoordinateReferenceSystem.LocalGrid, point3), null, DocumentContext.Perspective).WGS84EllipsoidalPosition;
                if (wgs84Position != null && SettingGovernor.Get<UserSettings>().Current.ReliefEnabled)
                {
                    VerticalDatum verticalDatum;
                    double elevation;
                    if (SRTM.Instance.TryGetElevation(((IPoint2)wgs84Position).GetX(), ((IPoint2)wgs84Position).GetY(), DEMInterpolationKind.Bicubic, default(CancellationToken), out verticalDatum, out elevation))
                    {
                        var position = new ExtendedPosition(new Position(CoordinateReferenceSystem.WGS84, ((IPoint2)wgs84Position).GetX(), ((IPoint2)wgs84Position).GetY(), elevation, DimensionKind.XYZ), null, DocumentContext.Perspective);

                        // Prefers the orthometric height and falls back to the ellipsoidal height
                        // when that is NaN. If the SRTM lookup fails, the tile point keeps its
                        // original height.
                        var height = position.OrthometricHeight;
                        if (double.IsNaN(height))
                            height = position.EllipsoidalHeight;

                        var localGridPosition = position.LocalGridPosition;
                        // The point is rebuilt from the local grid X and Y with the height chosen
                        // above.
                        point3 = new Point3(((IPoint2)localGridPosition).GetX(), ((IPoint2)localGridPosition).GetY(), height, DimensionKind.XYZ);
                    }
                }
            }
            else if (item.Reference != null && typeof(ITechnicalPoint).IsAssignableFrom(item.Reference.RootType))
            {
                // Resolves the technical point from the query cache by its root id.
                point3 = (IPoint3)DocumentContext.QueryCache.TechnicalPoints.Find(item.Reference.RootId);
            }
            else if (item.Intersectable is IPoint3 point) { point3 = new Point3(point); }
            else { point3 = new Point3((IPoint2)item.Intersectable); }

            // Example: picks A, B, C give the pairs (A,B) then (A,C) in Radial mode. In Sequential
            // mode, C clears the second point and becomes the first, so the next pick D gives
            // (C,D).
            if (FirstPoint == null)
            {
                FirstPoint = point3;
            }
            else if (SecondPoint == null)
            {
                SecondPoint = point3;
            }
            else
            {
                var modeKind = ModeKind;

                if (modeKind == PointToPointModeKind.Radial)
                {
                    SecondPoint = point3;
                }
                else
                {
                    // Any other mode value ignores a third pick.
                    if (modeKind != PointToPointModeKind.Sequential)
                        return;

                    // Clearing SecondPoint first makes the FirstPoint setter's Calculate return
                    // early, so the new first point is never measured against the old second
                    // point.
                    SecondPoint = null;
                    FirstPoint = point3;

                }
            }
        }

        public override void RemoveResult(ICogoResultViewModel result)
        {
            Results.RemoveWhere(x => x.Equals(result));
            // The report stays available only while results remain.
            CanShowReport = Results.Any();
            // The third argument of UpdateShapes takes the shapes to remove, as in Reset.
            ShapeManager?.UpdateShapes(null, null, result.GraphicalResults);
            UpdateVisualIndicators(null);
        }

        public override void Reset()
        {
            // Writes the backing fields directly, skipping the setters' redraw and Calculate;
            // Refresh then raises change notification for every property.
            firstPoint = null;
            secondPoint = null;
            CanShowReport = false;

            ShapeManager?.ClearTemporaryShapes();

            var shapeManager = ShapeManager;
            // Removes every result's graphics before Results.Clear, because afterwards there is
            // nothing left to enumerate.
            shapeManager?.UpdateShapes(null, null, Results.SelectMany(c=>c.GraphicalResults).WhereNotNull());

            Results.Clear();
            Refresh();
        }

        public override ICogoApplication Save()
        {
            return null; // measure PointToPoint does not have a Save action
        }

        public override void UpdateVisualIndicators(Vector3D? mousePosition)
        {
            // When updates are disabled, the preview shapes are left as they are.
            if (!CanUpdateVisualIndicators)
                return;

            //For now, show everything rubber bandish
            var layeredStyledShapeList = new List<LayeredStyledShape>();

            // Both markers are built on every call, even when a point is still null; null shapes
            // are dropped by WhereNotNull before display.
            var shape1 = CogoShapeFactory.ToCogoStyleShape(CogoShapeFactory.GetPreviewPointShape(DocumentContext, FirstPoint, Properties.Resources.Cogo_Shape_First), DocumentContext);
            var shape2 = CogoShapeFactory.ToCogoStyleShape(CogoShapeFactory.GetPreviewPointShape(DocumentContext, SecondPoint, Properties.Resources.Cogo_Shape_Second), DocumentContext);

            //Show first  point with first color
            layeredStyledShapeList.Add(shape1);

            //Show second point with second color
            layeredStyledShapeList.Add(shape2);

            switch (ModeKind)
            {
                // Radial mode always draws a rubber band from the first point to the mouse, even
                // after the second point is set, because the next pick replaces the second point.
                case PointToPointModeKind.Radial:

                    var shape3 = CogoShapeFactory.ToCogoStyleShape(CogoShapeFactory.GetLineShape(DocumentContext, FirstPoint, mousePosition), DocumentContext);
                    layeredStyledShapeList.Add(shape3);
                    break;

                // Sequential mode draws the rubber band only while the second point is missing.
                case PointToPointModeKind.Sequential:

                    if (SecondPoint == null)
                    {
                        var shape4 = CogoShapeFactory.ToCogoStyleShape(CogoShapeFactory.GetLineShape(DocumentContext, FirstPoint, mousePosition), DocumentContext);
                        layeredStyledShapeList.Add(shape4);
                    }

                    break;
            }

            ShapeManager.ShowTemporaryShapes(layeredStyledShapeList.WhereNotNull().ToList());
        }

        protected void Calculate()
        {
            // Needs both points and a perspective that exists and is not disposed; otherwise no
            // result is added.
            if (FirstPoint == null)
                return;
            if (SecondPoint == null)
                return;

            var perspective = DocumentContext?.Perspective;
            if (perspective == null)
                return;
            if (perspective.IsDisposed)
                return;

            // Points go through the base CreateParameterPoint, and the distance kind is read from
            // the selector at this moment.
            var cogoMeasurePointToPointParameter = new CogoMeasurePointToPointParameter
            {
                Point1 = CreateParameterPoint(FirstPoint),
                Point2 = CreateParameterPoint(SecondPoint),
                DistanceKind = CogoDistanceKind
            };

            List<ICogoResult> cogoResultList;
            // A failed calculation returns silently and leaves Results unchanged.
            if (!Calculation.TryCalculate(DocumentContext.Perspective.TransformationSetProvider, cogoMeasurePointToPointParameter, out cogoResultList))
                return;

            using (var enumerator = cogoResultList.OfType<ICogoMeasurePointToPointResult>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var current = enumerator.Current;

                    var cogoResultViewModel = new PointToPointResultViewModel(DocumentContext, cogoMeasurePointToPointParameter, current);
                    // Inserting at index 0 keeps the newest result at the top.
                    Results.Insert(0, cogoResultViewModel);
                    CanShowReport = true;

                    if (CanUpdateVisualIndicators)
                        ShapeManager.UpdateShapes(cogoResultViewModel.GraphicalResults, null, null);
                }
            }
        }

        protected override void InitializeStateOverride(ICogoApplication application)
        {
        }

        private static bool DisplayPredicate(object o)
        {
            // Only these three distance kinds are offered in the selector.
            if (!(o is CogoDistanceKind))
                return false;

            var kind = (CogoDistanceKind)o;

            switch (kind)
            {
                case CogoDistanceKind.Ellipsoidal:
                case CogoDistanceKind.LocalGround:
                case CogoDistanceKind.Grid:
                    return true;
                default:
                    return false;
            }
        }

        private static string NameSelector(object o)
        {
            
            if (o is CogoDistanceKind kind)
            {
                switch (kind)
                {

                    case CogoDistanceKind.Ellipsoidal:
                        return Resources.DistanceType_Ellipsoidal;
                    case CogoDistanceKind.LocalGround:
                        return Resources.DistanceType_Ground;
                    case CogoDistanceKind.Grid:
                        return Resources.MeasurePointToPointMethodViewModel_DistanceTypes_Grid;
                }
            }

            // Other kinds get an empty label, but DisplayPredicate keeps them out of the selector
            // anyway.
            return string.Empty;
        }

        private void Initialize(IPoint3 startPoint, IPoint3 endPoint)
        {
            // With neither point given, the view model starts empty and nothing is drawn.
            if (startPoint == null && endPoint == null)
                return;

            // Sets the fields directly, so the setters' equality check and their extra calls are
            // skipped. With only one point, Calculate returns early and only the markers are
            // drawn.
            firstPoint = startPoint;
            secondPoint = endPoint;
            UpdateVisualIndicators(null);
            Calculate();
            NotifyOfPropertyChange("Results");
            NotifyOfPropertyChange("Results");
        }

        private void OnSelectedDistanceKindChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only selection changes matter. Recalculating with the same points adds another
            // result row for the new distance kind instead of replacing the old one.
            if (!Equals(e.PropertyName, "SelectedItem"))
                return;

            UpdateVisualIndicators(null);
            Calculate();
        }

        /// <summary>
        /// Selects what a pick does once both points are set: Radial replaces only the second
        /// point, Sequential starts a new pair.
        /// </summary>
        public enum PointToPointModeKind
        {
            Radial,
            Sequential
        }

    }
}
