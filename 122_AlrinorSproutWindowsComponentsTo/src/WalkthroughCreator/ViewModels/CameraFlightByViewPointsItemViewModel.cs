using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.Interactivity;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Shape = Alrinor.Sprout.Geometry.Shapes.Shape;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    /// <summary>
    /// ViewModel for specifying a camera flight by view points.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels.CameraFlightItemViewModel" />
    /// <seealso cref="Alrinor.Sprout.Interactivity.IViewModeHandler" />
    public sealed class CameraFlightByViewPointsItemViewModel : CameraFlightItemViewModel, IViewModeHandler
    {
        public CameraFlightByViewPointsItemViewModel(IDocumentContext documentContext, IShapeManager shapeManager, ICamera camera)
            : base(documentContext, shapeManager, camera)
        {
            this.eventAggregator = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        private readonly IEventAggregator eventAggregator;

        private Cursor cursor;

        private bool isDefinedByCurrentView;

        private bool isSubscribing;

        private WalkthroughStyledShapeFactory shapeStyleFactory;

        private WalkthroughPath walkthroughPath;

        private readonly ICollection<GraphicalViewMode> viewModes = new List<GraphicalViewMode>()
            {GraphicalViewMode.WalkthroughCreateViewPoints};

        private readonly BindableCollection<ViewPoint> viewPoints = new BindableCollection<ViewPoint>();

        /// <inheritdoc />
        public override bool CanChangeDirection => false;

        /// <inheritdoc />
        public override bool CanChangeFlightDirection => true;

        /// <inheritdoc />
        public bool CanPan => true;

        /// <summary>
        /// Gets a value indicating whether a viewpoint can be removed.
        /// </summary>
        public bool CanRemove => ViewPoints.Count > 0;

        /// <inheritdoc />
        public bool CanRotate => true;

        /// <inheritdoc />
        public bool CanSelectCameraTechnicalPoint => SelectedViewPoint != null;

        /// <inheritdoc />
        public bool CanSelectTargetTechnicalPoint => SelectedViewPoint != null;

        /// <inheritdoc />
        public bool CanZoomIn => true;

        /// <inheritdoc />
        public bool CanZoomOut => true;

        /// <inheritdoc />
        public Cursor Cursor => cursor ?? Cursors.Cross;

        /// <inheritdoc />
        public bool FocusOnMouseMove => false;

        /// <inheritdoc />
        public bool HasCustomDragBehavior => false;

        /// <inheritdoc />
        public bool HasDynamicCursor => false;

        /// <inheritdoc />
        public bool IsDefinedByCurrentView
        {
            get => isDefinedByCurrentView;
            set
            {
                if (isDefinedByCurrentView == value)
                {
                    return;
                }

                isDefinedByCurrentView = value;
                OnIsDefinedByCurrentViewChanged();
                NotifyOfPropertyChange();
            }
        }

        public bool NeedsIntersectionPickPreview => false;

        /// <inheritdoc />
        public bool NeedsPickPreview => false;

        /// <inheritdoc />
        public bool ResetOnOperationComplete => false;

        /// <inheritdoc />
        public ViewModeRightClickBehavior RightClickBehavior => ViewModeRightClickBehavior.Click;

        /// <inheritdoc />
        public float SelectionTolerance => 5f;

        /// <inheritdoc />
        public override string ToolTip => Properties.Resources.WalkthroughCreator_ByViewPoints_ToolTip;

        /// <inheritdoc />
        public ICollection<GraphicalViewMode> ViewModes => viewModes;

        /// <summary>
        /// Gets the list of viewPoints.
        /// </summary>
        public BindableCollection<ViewPoint> ViewPoints => viewPoints;

        /// <inheritdoc />
        public void Activate(GraphicalViewMode mode, object parameter)
        {
        }

        /// <inheritdoc />
        public void BeginDrag(Ray3 ray)
        {
        }

        /// <inheritdoc />
        public bool CanDrag(Ray3 ray)
        {
            return true;
        }

        /// <inheritdoc />
        public bool CanPickItem(IIntersectionResult item)
        {
            switch (item)
            {
                case null:
                    return false;
                // Scan and image tile hits are always pickable. Any other hit is pickable only
                // when its intersectable is a 2D point.
                case { } when item is IScanPointIntersectionResult:
                case { } when item is IImageTilePointIntersectionResult:
                    return true;
                default:
                    return item.Intersectable is IPoint2;
            }
        }

        /// <inheritdoc />
        public void Confirm()
        {
        }

        /// <inheritdoc />
        public override CameraFlightTemplate CreateCameraFlightTemplate(CameraFlightTemplate selectedCameraFlightTemplate)
        {
            var cameraFlightTemplate = selectedCameraFlightTemplate.CreateWritableClone();
            cameraFlightTemplate.Method = CameraFlightMethod.ViewPoints;
            // Only points with X, Y and Z set are written. Camera and target lists are filtered
            // separately, and Update rebuilds view points only when both lists have the same
            // length.
            cameraFlightTemplate.CameraTrajectory = this.walkthroughPath.ViewPoints
                .Select(v => v.CameraPoint)
                .Where(p => p.HasXY() && p.HasZ())
                .Select(Point3.ToVector3)
                .ToList();
            cameraFlightTemplate.LookAtTrajectory = this.walkthroughPath.ViewPoints
                .Select(v => v.TargetPoint)
                .Where(p => p.HasXY() && p.HasZ())
                .Select(Point3.ToVector3)
                .ToList();
            // A flight by view points uses only the explicit trajectories. Feature and offset
            // links are cleared, and distance and angle are marked unused with NaN.
            cameraFlightTemplate.CameraFeature = null;
            cameraFlightTemplate.LookAtFeature = null;
            cameraFlightTemplate.CameraOffset = null;
            cameraFlightTemplate.LookAtOffset = null;
            cameraFlightTemplate.Distance = double.NaN;
            cameraFlightTemplate.Angle = double.NaN;
            return cameraFlightTemplate;
        }

        /// <summary>
        /// Creates a new viewPoint.
        /// </summary>
        public void CreateViewPoint()
        {
            if (Camera == null)
            {
                return;
            }

            // The camera position and look-at are copied into new points, so later camera moves do
            // not change the view point.
            AddViewPoint(new Point3(CameraPosition), new Point3(CameraLookAt));
        }

        /// <inheritdoc />
        public void CustomRightClick(Vector3D position, List<IIntersectionResult> intersectedItems)
        {
        }

        /// <inheritdoc />
        public void Drag(Ray3 ray)
        {
        }

        /// <inheritdoc />
        public void EndDrag()
        {
        }

        /// <inheritdoc />
        public Cursor GetCursor(Ray3 worldRay)
        {
            return Cursor;
        }

        /// <inheritdoc />
        public NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position, IEnumerable<IIntersectionResult> intersectedItems)
        {
            return null;
        }

        /// <inheritdoc />
        public override void OnDocumentContextChanged(IDocumentContext newDocumentContext)
        {
            base.OnDocumentContextChanged(newDocumentContext);
            
            // Without a document there is nothing to draw into. The factory and path are dropped
            // and all view points are detached and cleared.
            if (this.DocumentContext == null)
            {
                this.shapeStyleFactory = null;
                this.walkthroughPath = null;
                foreach (var viewPoint in ViewPoints)
                {
                    viewPoint.PropertyChanged -= OnViewPointPropertyChanged;
                }

                ViewPoints.Clear();
            }
            else
            {
                // The factory asks for the draw transformation through a callback, so it always
                // uses the ShapeManager's current transformation.
#if OTHER_DOMAIN_VERSION
                this.shapeStyleFactory = new WalkthroughStyledShapeFactory(
                    this.DocumentContext,
                    GetXnaDrawTransformation);
#endif
                this.walkthroughPath = new WalkthroughPath();
            }

            Refresh();
        }

        /// <inheritdoc />
        public override void OnLayerChanged()
        {
            // Shapes are removed and re-added so they are drawn on the current layer.
            HideAllShapes();
            ShowAllShapes();
        }

        /// <inheritdoc />
        public void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            if (!CanPickItem(item))
            {
                return;
            }

            IPoint3 point;
            switch (item)
            {
                // Pick point in a scan
                case IScanPointIntersectionResult result:
                    point = result.Point;
                    break;
                // Pick point on a image
                case IImageTilePointIntersectionResult result:
                {
                    point = result.Point;
                    if (point != null)
                    {
                        // Image tile points carry no usable height, so Z is set to 0. It stays 0
                        // unless the terrain lookup below succeeds.
                        point = new Point3(point.GetX(), point.GetY(), 0d);
                    }

                    var wgs84Position = new ExtendedPosition(
                        new Position(CoordinateReferenceSystem.LocalGrid, point),
                        null,
                        DocumentContext.Perspective).WGS84EllipsoidalPosition;

                    // Terrain height is used only when relief is enabled in the user settings and
                    // SRTM returns an elevation for the WGS84 position. In every other case the
                    // point keeps Z = 0.
                    if (wgs84Position != null &&
                        SettingGovernor.Get<UserSettings>().Current.ReliefEnabled &&
                        SRTM.Instance.TryGetElevation(
                            wgs84Position.GetX(),
                            wgs84Position.GetY(),
                            DEMInterpolationKind.Linear,
                            CancellationToken.None,
                            out _,
                            out var height))
                    {
                        var position = new ExtendedPosition(
                            new Position(
                                CoordinateReferenceSystem.WGS84,
                                wgs84Position.GetX(),
                                wgs84Position.GetY(),
                                height),
                            null,
                            DocumentContext.Perspective);

                        // Orthometric height is preferred. Ellipsoidal height is the fallback when
                        // no orthometric height can be derived (NaN).
                        var pointHeight = position.OrthometricHeight;
                        if (double.IsNaN(pointHeight))
                        {
                            pointHeight = position.EllipsoidalHeight;
                        }

                        point = new Point3(
                            position.LocalGridPosition.GetX(),
                            position.LocalGridPosition.GetY(),
                            pointHeight);
                    }

                    break;
                }
                default:
                    // Technical points are taken from the query cache by root id. If the lookup
                    // finds nothing, the null check below drops the pick.
                    if (item.Reference != null &&
                        typeof(TechnicalPoint).IsAssignableFrom(item.Reference.RootType))
                    {
                        point = DocumentContext.QueryCache.TechnicalPoints.Find(item.Reference.RootId);
                    }
                    else if (item.Intersectable is IPoint3 intersectedPoint)
                    {
                        point = new Point3(intersectedPoint);
                    }
                    else
                    {
                        // This cast holds because CanPickItem accepts the default branch only when
                        // the intersectable is an IPoint2.
                        point = new Point3((IPoint2)item.Intersectable);
                    }

                    break;
            }

            // A pick that yields no point adds no view point.
            if (point == null)
            {
                return;
            }

            // Without a camera, the centre of the view bounding box stands in for the look-at
            // point.
            Vector3D worldCenter;
            if (Camera != null)
            {
                var lookAt = Camera.LookAt;
                worldCenter = new Vector3D(lookAt.X, lookAt.Y, lookAt.Z);
            }
            else
            {
                var viewBoundingBox = ShapeManager.ViewBoundingBox;
                worldCenter = new Vector3D(
                    viewBoundingBox.Center.X,
                    viewBoundingBox.Center.Y,
                    viewBoundingBox.Center.Z);
            }

            var drawTransformation = ShapeManager.DrawTransformation;
            // The camera look-at and the bounding-box centre are in draw space. Reversing the draw
            // transformation brings the centre back into the same coordinates as the picked point
            // before the segment is built.
            drawTransformation.Reverse(ref worldCenter);

            // The target is put halfway along the line from the picked point to the view centre.
            // For example, a pick at (0, 0, 0) with a centre of (10, 0, 20) gives a target of (5,
            // 0, 10).
            var lineSegment = new LineSegment(point, new Point3(worldCenter));
            AddViewPoint(point, lineSegment.GetPointAtLength(lineSegment.GetLength() / 2));
        }

        /// <inheritdoc />
        public override void Play()
        {
            // Editing shapes are hidden before playback starts so they do not appear in the
            // flight.
            HideAllShapes();
            base.Play();
        }

        /// <inheritdoc />
        public override void PrepareRecord()
        {
            // Recording setup in the base class runs first, then shapes are hidden so they are not
            // captured.
            base.PrepareRecord();
            HideAllShapes();
        }

        /// <inheritdoc />
        public override void Reload()
        {
            HideAllShapes();
            base.Reload();
        }

        /// <summary>
        /// Removes the selected viewPoint.
        /// </summary>
        public void Remove()
        {
            // The handler is detached first so the removal itself raises no geometry updates.
            // Shapes and overlays are cleared while SelectedViewPoint still refers to the removed
            // point, and only then is the selection moved to the first remaining point.
            SelectedViewPoint.PropertyChanged -= OnViewPointPropertyChanged;
            walkthroughPath.Remove(SelectedViewPoint);
            ShapeManager.UpdateShapes(shapeStyleFactory, null, new[] {walkthroughPath}, new[] {SelectedViewPoint});
            ShapeManager.ClearVirtualOverlayShape(SelectedViewPoint.CameraPointId);
            ShapeManager.ClearVirtualOverlayShape(SelectedViewPoint.TargetPointId);
            ViewPoints.Remove(SelectedViewPoint);
            SelectedViewPoint = ViewPoints.FirstOrDefault();
            // The flight is rebuilt after every removal. Dropping below two points clears it.
            CreateCameraFlight();
        }

        /// <inheritdoc />
        public IEnumerable<IObjectProvider> ReplaceRoots(IEnumerable<IObjectProvider> providers)
        {
            return providers;
        }

        /// <inheritdoc />
        public void Reset()
        {
            HideAllShapes();
        }

        /// <inheritdoc />
        public override void ResetCameraFlight()
        {
            base.ResetCameraFlight();
            HideAllShapes();
            foreach (var viewPoint in ViewPoints)
            {
                viewPoint.PropertyChanged -= OnViewPointPropertyChanged;
            }

            ViewPoints.Clear();
            walkthroughPath = null;
        }

        /// <inheritdoc />
        public override void Stop()
        {
            base.Stop();
            // Shapes come back only after playback has stopped.
            ShowAllShapes();
        }

        /// <inheritdoc />
        public override void Update(CameraFlightTemplate cameraFlightTemplate)
        {
            // Resetting first detaches handlers from the previous view points and removes their
            // shapes before new ones are built.
            ResetCameraFlight();

            if (cameraFlightTemplate == null)
            {
                return;
            }

            // Duration and frame rate are taken over even when the trajectories below are
            // rejected.
            var duration = cameraFlightTemplate.Duration;
            Duration = duration.TotalSeconds;
            FramesPerSecond = cameraFlightTemplate.FramesPerSeconds;

            // A transient template, a missing trajectory, or camera and target lists of different
            // lengths leaves the tool with no view points. The flight is then recreated from that
            // empty state.
            if (cameraFlightTemplate.IsTransientNoThrow() ||
                cameraFlightTemplate.CameraTrajectory == null ||
                cameraFlightTemplate.LookAtTrajectory == null ||
                cameraFlightTemplate.CameraTrajectory.Count !=
                cameraFlightTemplate.LookAtTrajectory.Count)
            {
                CreateCameraFlight();
                return;
            }

            walkthroughPath = new WalkthroughPath();
            var names = new HashSet<string>();
            var viewPointsToAdd = new List<Identifyable>();
            for (var i = 0; i < cameraFlightTemplate.CameraTrajectory.Count; i++)
            {
                // The i-th camera point and the i-th target point form one view point, so both
                // lists must stay index-aligned.
                var viewPoint = new ViewPoint(
                    NumberedNameBuilder.GetNextName(
                        names.LastOrDefault(),
                        names,
                        Properties.Resources.WalkthroughCreator_DefaultViewPointName),
                    new Point3(cameraFlightTemplate.CameraTrajectory[i]),
                    new Point3(cameraFlightTemplate.LookAtTrajectory[i]));

                names.Add(viewPoint.Name);
                viewPoint.PropertyChanged += OnViewPointPropertyChanged;
                ViewPoints.Add(viewPoint);
                walkthroughPath.Add(viewPoint);
                viewPointsToAdd.Add(viewPoint);
            }

            SelectedViewPoint = ViewPoints.LastOrDefault();
            // The path shape is drawn only when there are at least two view points. A single point
            // has no path to draw.
            if (ViewPoints.Count > 1)
            {
                viewPointsToAdd.Add(walkthroughPath);
            }

            ShapeManager.UpdateShapes(shapeStyleFactory, null, viewPointsToAdd, null);
            CreateCameraFlight();
        }

        /// <inheritdoc />
        public void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults)
        {
        }

        /// <inheritdoc />
        protected override void CreateCameraFlight()
        {
            base.CreateCameraFlight();

            // A cubic spline needs at least two points. With fewer, or without a camera, there is
            // no flight, and the UI is refreshed so dependent commands update.
            if (Camera == null || ViewPoints.Count < 2)
            {
                CameraFlight = null;
                Refresh();
                return;
            }

            var lookAtPoints = walkthroughPath.ViewPoints
                .Select(v => v.TargetPoint)
                .Where(p => p.HasXY() && p.HasZ());
            var cameraPoints = walkthroughPath.ViewPoints
                .Select(v => v.CameraPoint)
                .Where(p => p.HasXY() && p.HasZ());
            var cameraFlight = new CameraFlight(Camera)
            {
                LookAtTrajectory = new Spline(
                    InterpolationKind.Cubic,
                    FlightDirection == FlightDirectionKind.Forward ? lookAtPoints : lookAtPoints.Reverse(),
                    DimensionKind.XYZ),
                CameraTrajectory = new Spline(
                    InterpolationKind.Cubic,
                    FlightDirection == FlightDirectionKind.Forward ? cameraPoints : cameraPoints.Reverse(),
                    DimensionKind.XYZ),
                Duration = TimeSpan.FromSeconds(Duration),
                FramesPerSecond = FramesPerSecond,
                Transformation = (_, v) =>
                {
                    ShapeManager.DrawTransformation.Apply(ref v);
                    return v;
                }
            };

            CameraFlight = cameraFlight;
            Refresh();
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();

            // The path may have been cleared by a reset during an earlier deactivation.
            if (walkthroughPath == null)
            {
                walkthroughPath = new WalkthroughPath();
            }

            // The handler is registered only once per view mode key.
            if (!ProjectGraphicalViewModeManager.Instance.Handlers.ContainsKey(GraphicalViewMode.WalkthroughCreateViewPoints))
            {
                ProjectGraphicalViewModeManager.Instance.RegisterHandler(this);
            }

            // Point picking is enabled only when view points come from picked points rather than
            // from the current view.
            if (!isDefinedByCurrentView)
            {
                ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.WalkthroughCreateViewPoints;
            }

            Refresh();

            // A reactivation without a close in between must not subscribe to events a second
            // time.
            if (isSubscribing)
            {
                return;
            }

            var eventAggregator = this.eventAggregator;
            eventAggregator?.Subscribe(this);

            // Leftover overlay and temporary shapes from other tools are cleared when the tool
            // first subscribes.
            ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();
            ProjectDisplayManager.ShapeManager.ClearTemporaryShapes();
            ProjectGraphicalViewModeManager.Instance.OnViewModeChanged += OnViewModeChanged;
            isSubscribing = true;
        }

        /// <inheritdoc />
        protected override void OnDeactivate(bool close)
        {
            // Events and the view mode handler are released only on close. A plain deactivation
            // keeps the view points and subscriptions.
            if (close)
            {
                var eventAggregator = this.eventAggregator;
                eventAggregator?.Unsubscribe(this);

                ProjectGraphicalViewModeManager.Instance.UnregisterHandler(this);
                ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
                ProjectGraphicalViewModeManager.Instance.OnViewModeChanged -= OnViewModeChanged;
                ResetCameraFlight();
                isSubscribing = false;
            }

            base.OnDeactivate(close);
        }

        /// <inheritdoc />
        protected override void OnSelectedViewPointChanged(ViewPoint oldValue, ViewPoint newValue)
        {
            base.OnSelectedViewPointChanged(oldValue, newValue);
            NotifyOfPropertyChange(nameof(CanSelectCameraTechnicalPoint));
            NotifyOfPropertyChange(nameof(CanSelectTargetTechnicalPoint));
            
            // Only the selected view point shows highlight overlays, so the old ones are cleared
            // before the new ones are shown.
            ShapeManager.ClearVirtualOverlayShapes();

            if (newValue == null)
            {
                return;
            }

            ShapeManager.ShowVirtualOverlayShapes(this.shapeStyleFactory.CreateOverlayShapes(
                newValue, ShapeManager.Context.PredefinedLayers.Highlighting, 8d, 8d));
        }

        /// <inheritdoc />
        protected override void OnViewPointPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is not ViewPoint viewPoint)
            {
                return;
            }

            // Renaming does not change geometry, so shapes and the flight are left alone.
#if OTHER_DOMAIN_VERSION
            if (string.Equals(e.PropertyName, nameof(Identifyable.Name)))
            {
                return;
            }
#endif

            // Overlays are rebuilt for the changed point, and the point and path shapes are
            // redrawn, before the flight is recomputed from the new positions.
            ShapeManager.ClearVirtualOverlayShapes();
            ShapeManager.ShowVirtualOverlayShapes(this.shapeStyleFactory.CreateOverlayShapes(
                viewPoint, ShapeManager.Context.PredefinedLayers.Highlighting, 8d, 8d));
            var shapesToUpdate = new List<Identifyable> {viewPoint, walkthroughPath};
            ShapeManager.UpdateShapes(shapeStyleFactory, null, shapesToUpdate, null);
            CreateCameraFlight();
        }

        private void AddViewPoint(IPoint3 position, IPoint3 lookAt)
        {
            // The next default name is chosen so it does not collide with any existing view point
            // name.
            var names = ViewPoints.Select(v => v.Name).ToHashSet();
            var viewPoint = new ViewPoint(
                NumberedNameBuilder.GetNextName(
                    names.LastOrDefault(),
                    names,
                    Properties.Resources.WalkthroughCreator_DefaultViewPointName),
                position,
                lookAt);

            // Every view point in ViewPoints is subscribed here or in Update. Every path that
            // clears the collection unsubscribes first.
            viewPoint.PropertyChanged += OnViewPointPropertyChanged;
            ViewPoints.Add(viewPoint);
            SelectedViewPoint = viewPoint;

            // The path can be null after ResetCameraFlight, so it is recreated lazily.
            if (walkthroughPath == null)
            {
                walkthroughPath = new WalkthroughPath();
            }

            walkthroughPath.Add(viewPoint);

            var shapeCollection = new List<Identifyable> {viewPoint};
            if (ViewPoints.Count > 1)
            {
                shapeCollection.Add(walkthroughPath);
            }

            ShapeManager.UpdateShapes(shapeStyleFactory, null, shapeCollection, null);
            CreateCameraFlight();
            Refresh();
        }

        private void HideAllShapes()
        {
            ShapeManager.ClearVirtualOverlayShapes();
            ShapeManager.ClearTemporaryShapes();

            var shapesToRemove = new List<Identifyable>();
            shapesToRemove.AddRange(ViewPoints);

            shapesToRemove.AddIfNotNull(walkthroughPath);

            ShapeManager.UpdateShapes(shapeStyleFactory, null, null, shapesToRemove);
        }

        private void LoadCursor()
        {
            var resourceDictionary = new SharedResourceDictionary
                {Source = new Uri("/Alrinor.Sprout.Windows.Components.Tools;component/resources/cursors.xaml", UriKind.RelativeOrAbsolute)};
            cursor = ((FrameworkElement)resourceDictionary[nameof(Cursors.Cross)]).Cursor;
        }

        private void OnIsDefinedByCurrentViewChanged()
        {
            // Defining points by the current view restores normal navigation. Otherwise the
            // picking mode is switched on.
            ProjectGraphicalViewModeManager.Instance.ActiveMode = isDefinedByCurrentView
                ? GraphicalViewMode.Default
                : GraphicalViewMode.WalkthroughCreateViewPoints;
            Refresh();
        }

        private void OnViewModeChanged(object sender, ViewModeChangedEventArgs e)
        {
            if (!(sender is GraphicalViewModeManager manager))
            {
                return;
            }

            // While the tool is active in picking mode, any switch to another mode is undone. The
            // handler is registered again if it was removed.
            if (!IsActive || isDefinedByCurrentView)
            {
                return;
            }

            if (manager.ActiveMode == GraphicalViewMode.WalkthroughCreateViewPoints)
            {
                return;
            }

            if (!manager.Handlers.ContainsKey(GraphicalViewMode.WalkthroughCreateViewPoints))
            {
                manager.RegisterHandler(this);
            }

            // This assignment raises OnViewModeChanged again. That call returns early because the
            // mode now equals the picking mode.
            manager.ActiveMode = GraphicalViewMode.WalkthroughCreateViewPoints;
        }

        private void PaneStateChanged(object sender, PaneStateChangedEventArgs e)
        {
            if (e.PaneKey != "Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator")
            {
                return;
            }

            if (e.IsVisible)
            {
                return;
            }

            if (!IsActive)
            {
                return;
            }

            ((IDeactivate)this).Deactivate(true);
        }

        private void ShowAllShapes()
        {
            var shapesToShow = new List<Identifyable>();
            shapesToShow.AddRange(ViewPoints);

            shapesToShow.AddIfNotNull(walkthroughPath);

            ShapeManager.UpdateShapes(shapeStyleFactory, shapesToShow, null, null);
        }

        private XnaDrawTransformation GetXnaDrawTransformation()
        {
            return ShapeManager.DrawTransformation;
        }
    }
}
