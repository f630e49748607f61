/*
 * Builds a flat grid of major and minor line segments under the model, sized to what the camera
 * can see, and hands it to the shape manager for drawing. Camera changes, project activation,
 * distance-unit changes and model changes that touch the grid lines layer all lead to Refresh.
 * Refresh picks a 1-2-5 step in the display unit and centers the grid on the camera target,
 * snapped to the major spacing. It rebuilds only when the size, the center or the major-only mode
 * has changed. A refresh marker lets a newer Refresh make an older one drop its result, and
 * syncRoot guards shapes, length and center. Project deactivation, model clearing and disposal
 * drop the grid and all project state.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Color=Alrinor.Sprout.Media.Color;

namespace Alrinor.Sprout.Interactivity
{
    public sealed class GridLinesDisplayManager : IHandle<ModelClearedEventArgs>, IHandle<ModelChangedEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>, IDisposable
    {
        /// <summary>
        /// Holds two segment lists in the XY plane: lines whose offset from the center is a
        /// multiple of the major distance, and all other lines.
        /// </summary>
        private sealed class GridLines
        {
            /// <summary>
            /// Set in the static constructor to X and Y, so CreatePoint's x offset moves along Y
            /// and its y offset moves along X.
            /// </summary>
            private static readonly Vector3D LengthDirection;
            private static readonly Vector3D WidthDirection;
            private double majorDistance;
            private readonly LineSegmentList majorLineSegmentList;
            private double minorDistance;
            private readonly LineSegmentList minorLineSegmentList;

            /// <summary>
            /// The capacities presize both lists; Refresh passes the current instance's capacities
            /// to each new instance it builds.
            /// </summary>
            public GridLines(int majorCapacity, int minorCapacity)
            {
                majorLineSegmentList = new LineSegmentList(DimensionKind.XYZ);
                minorLineSegmentList = new LineSegmentList(DimensionKind.XYZ);

                MajorLineSegmentList.Capacity = majorCapacity;
                MinorLineSegmentList.Capacity = minorCapacity;
            }

            /// <summary>
            /// True only when both lists are empty; IsVisible and the distance texts depend on it.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    if (MajorLineSegmentList.Count != 0)
                    {
                        return false;
                    }

                    return MinorLineSegmentList.Count == 0;
                }
            }

            public double MajorDistance
            {
                get { return majorDistance; }
                private set
                {
                    majorDistance = value;
                }
            }

            public LineSegmentList MajorLineSegmentList
            {
                get { return majorLineSegmentList; }
            }

            public double MinorDistance
            {
                get { return minorDistance; }
                private set
                {
                    minorDistance = value;
                }
            }

            public LineSegmentList MinorLineSegmentList
            {
                get { return minorLineSegmentList; }
            }

            public void Clear()
            {
                MajorLineSegmentList.Clear();
                MinorLineSegmentList.Clear();
            }

            /// <summary>
            /// Halves extend to get the half-width, then sweeps offsets from -extend to +extend in
            /// minor steps. The extra minorDistance / 10 lets the last line at +extend through
            /// despite floating-point drift. Example: extend 250, major 5, minor 1 gives a
            /// half-width of 125 and 251 lines per direction, 51 of them major.
            /// </summary>
            public void Create(Vector3D center, double extend, double majorDistance, double minorDistance)
            {
                Clear();
                extend /= 2;

                double distance;

                // Each of these lines lies at a Y offset of distance and runs along X from -extend
                // to +extend.
                for (distance = -extend; distance <= extend + minorDistance / 10; distance += minorDistance)
                {
                    AddLineSegment(CreatePoint(ref center, distance, -extend), CreatePoint(ref center, distance, extend), IsMultipleOf(distance, majorDistance));
                }

                // Each of these lines lies at an X offset of distance and runs along Y.
                for (distance = -extend; distance <= extend + minorDistance / 10; distance += minorDistance)
                {
                    AddLineSegment(CreatePoint(ref center, -extend, distance), CreatePoint(ref center, extend, distance), IsMultipleOf(distance, majorDistance));
                }

                // Kept only after the lists are filled, so the MajorDistance and MinorDistance
                // texts match the built grid.
                MajorDistance = majorDistance;
                MinorDistance = minorDistance;
            }

            private static Vector3D CreatePoint(ref Vector3D center, double x, double y)
            {
                return center + WidthDirection * x + LengthDirection * y;
            }

            /// <summary>
            /// Rounds y / d to the nearest integer, multiplies back by d and accepts the result
            /// within 0.001. Example: y 3.0000004 and d 1 give 3, which is true; y 2.8 gives 3, off
            /// by 0.2, which is false.
            /// </summary>
            private static bool IsMultipleOf(double y, double d)
            {
                var yPrime = d * (int)System.Math.Round(y / d);

                return (System.Math.Abs(y - yPrime) < 0.001);
            }

            private void AddLineSegment(Vector3D start, Vector3D end, bool isMajorLineSegment)
            {
                var lineSegment = new LineSegment(start, end, DimensionKind.XYZ);
                
                if (isMajorLineSegment)
                {
                    MajorLineSegmentList.Add(lineSegment);
                    return;
                }

                MinorLineSegmentList.Add(lineSegment);
            }

            static GridLines()
            {
                LengthDirection = Vector3D.UnitX;
                WidthDirection = Vector3D.UnitY;
            }
        }

        /// <summary>
        /// Throws when no session is active, then subscribes to the global and the session
        /// aggregators. The Camera setter hooks CameraChanged. No project is set yet, so Refresh
        /// resets until ProjectPostActivated arrives. The event starts as an empty delegate.
        /// </summary>
        public GridLinesDisplayManager(ShapeManager shapeManager, ICamera camera)
        {
            syncRoot = new object();
            gridLines = new GridLines(10, 100);

            eventHandler = (sender, e) => { };
            
            this.shapeManager = shapeManager;
            Camera = camera;

            activeSession = SessionManager.Instance.ActiveSession;

            if (activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            eventAggregator = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            eventAggregator.Subscribe(this);
            activeSession.EventAggregator.Subscribe(this);
        }

        #region IHandle<ModelChangedEventArgs>

        /// <summary>
        /// A reload, or a visibility change on the grid lines layer, rebuilds both styles from the
        /// layer style before redrawing.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (message.Reload)
            {
                CreateGridLineStyle();

                Refresh();
            }
            else if (IsGridLinesLayerModified(message))
            {
                CreateGridLineStyle();

                Refresh();
            }
        }

        #endregion

        #region IHandle<ModelClearedEventArgs>

        void IHandle<ModelClearedEventArgs>.Handle(ModelClearedEventArgs message)
        {
            Clear();
        }

        #endregion

        #region IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>

        /// <summary>
        /// Reacts only when DistanceUnit is among the modified properties. Setting length to 0
        /// makes Refresh rebuild even if the grid size in model units is unchanged, so the step is
        /// re-chosen in the new unit.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>.Listen(object sender, ISettingsChangedEventArgs<ProjectSettings> message)
        {
            if (message.ModifiedProperties.Contains(nameof(UnitSettings.DistanceUnit)))
            {
                unitSettings = message.Settings.UnitSettings;

                length = 0;
                Refresh();
            }
        }

        #endregion

        #region IWeakEventListener<ProjectDeactivatingEventArgs>

        /// <summary>
        /// Unsubscribes from the leaving project's aggregator; Clear then removes the grid and
        /// forgets the project, the units and the styles.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            message.Project.EventAggregator.Unsubscribe(this);

            Clear();
        }

        #endregion

        #region IWeakEventListener<ProjectPostActivatedEventArgs>

        /// <summary>
        /// The project and unit settings must be set and the styles created before Refresh, because
        /// Refresh reads the units and puts the styles into its shapes. Setting length to 0 forces
        /// a rebuild.
        /// </summary>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            activeProject = message.Project;

            activeProject.EventAggregator.Subscribe(this);
            unitSettings = message.Project.ProjectSettings.Current.UnitSettings;

            length = 0;

            CreateGridLineStyle();

            Refresh();
        }

        #endregion

        /// <summary>
        /// Add and remove are lock-free. Each reads the current delegate, builds the combined one,
        /// and retries if another thread replaced the field in the meantime. The event is raised
        /// after every published Refresh and every Reset.
        /// </summary>
        public event EventHandler GridLinesRefreshed
        {
            add
            {
                EventHandler eventHandler;
                EventHandler value2;

                do
                {
                    eventHandler = this.eventHandler;
                    value2 = eventHandler + value;
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.eventHandler, value2, eventHandler) != eventHandler);
            }
            remove
            {
                EventHandler eventHandler;
                EventHandler eventHandler2;
                
                do
                {
                    eventHandler = this.eventHandler;
                    eventHandler2 = eventHandler - value;
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.eventHandler, eventHandler2, eventHandler) != eventHandler);
            }
        }

        /// <summary>
        /// Assigning the same camera does nothing. Otherwise the setter moves the CameraChanged
        /// handler from the old camera to the new one. It does not refresh by itself.
        /// </summary>
        public ICamera Camera
        {
            get
            {
                return camera;
            }
            set
            {
                if (camera == value)
                {
                    return;
                }

                if (camera != null)
                {
                    camera.CameraChanged -= OnCameraChanged;
                }

                camera = value;

                camera.CameraChanged += OnCameraChanged;
            }
        }

        /// <summary>
        /// True only with an active project, a visible grid lines layer and a non-empty grid.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                if (activeProject == null)
                { 
                    return false;
                }

                if (activeProject.LayerProvider.IsLayerVisible(Workspace.PredefinedLayers.GridLinesLayerId))
                {
                    return !gridLines.IsEmpty;
                }

                return false;
            }
        }

        /// <summary>
        /// Empty when there is no grid; otherwise the value in the current distance unit, with at
        /// most two decimals (for example 0.333 gives "0.33"), followed by the unit's abbreviation.
        /// </summary>
        public string MajorDistance
        {
            get
            {
                if (!gridLines.IsEmpty)
                {
                    return GetFormattedDistance(gridLines.MajorDistance, unitSettings.DistanceUnit);
                }

                return String.Empty;
            }
        }

        public string MinorDistance
        {
            get
            {
                if (!gridLines.IsEmpty)
                {
                    return GetFormattedDistance(gridLines.MinorDistance, unitSettings.DistanceUnit);
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// The disposed flag makes repeated calls return at once. Disposal unhooks the camera and
        /// both aggregators, then clears all grid and project state.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            Camera.CameraChanged -= OnCameraChanged;

            var aggregator = this.eventAggregator;

            aggregator?.Unsubscribe(this);

            var session = this.activeSession;

            session?.EventAggregator.Unsubscribe(this);
            Clear();

            disposed = true;
        }

        /// <summary>
        /// Major spacing is a tenth of the grid length and minor spacing a fiftieth; a length of 50
        /// gives 5 and 1.
        /// </summary>
        private static double CalculateMajorDistance(double length)
        {
            return length / 10;
        }

        private static double CalculateMinorDistance(double length)
        {
            return CalculateMajorDistance(length) / 5;
        }

        /// <summary>
        /// Estimates the visible width as 2 · d · tan(FieldOfView / 2), where d is the look
        /// vector's length but at least the length of (1,1,1), about 1.732. Example: d 10 and
        /// FieldOfView π/2 give 20.
        /// </summary>
        private static double CalculateWidthForPerspectiveCamera(PerspectiveCamera perspectiveCamera)
        {
            return 2 * System.Math.Max(perspectiveCamera.LookVector.Length(), Vector3D.One.Length()) * System.Math.Tan(perspectiveCamera.FieldOfView / 2);
        }

        private static string GetFormattedDistance(double value, LinearUnit linearUnit)
        {
            return value.ToDistanceInUnit(linearUnit).ToString("0.##") + " " + Abbreviation.Get(linearUnit);
        }

        /// <summary>
        /// Casts the message to PersistenceCatalogEventArgs and looks up the layer visibility
        /// differences. For each difference it takes the old instance as a predefined layer, or
        /// else the new one. It returns true at the first one whose Id is the grid lines layer id,
        /// and false when there are no settings or no matching entry.
        /// </summary>
        private static bool IsGridLinesLayerModified(object message)
        {
            PersistenceCatalogEventArgs persistenceCatalogEventArgs = (PersistenceCatalogEventArgs)message;
            if (persistenceCatalogEventArgs.ModifiedSettings != null)
            {
                List<DomainObjectDifference> value;
                if (persistenceCatalogEventArgs.ModifiedSettings.TryGetValue(Alrinor.Sprout.Workspace.GeneralSettings.LayerVisibility, out value))
                {
                    IPredefinedLayer predefinedLayer = null;
                    foreach (DomainObjectDifference current in value)
                    {
                        IPredefinedLayer predefinedLayer2 = current.OldInstance as IPredefinedLayer;
                        if (predefinedLayer2 == null)
                        {
                            predefinedLayer2 = (current.NewInstance as IPredefinedLayer);
                        }
                        if (predefinedLayer2 != null)
                        {
                            predefinedLayer = predefinedLayer2;
                        }
                        if (predefinedLayer != null && String.Equals(Workspace.PredefinedLayers.GridLinesLayerId, predefinedLayer.Id))
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Rounds the magnitude up to the next multiple of byValue and keeps the sign, so values
        /// move away from zero. Example: -3.2 by 2 gives remainder 1.2, which becomes 4 and then
        /// -4. Exact multiples and 0 stay unchanged.
        /// </summary>
        private static double Normalize(double value, double byValue)
        {
            var absoluteValue = System.Math.Abs(value);

            if (absoluteValue % byValue != 0)
            {
                absoluteValue += byValue - absoluteValue % byValue;
            }
            
            return System.Math.Sign(value) * absoluteValue;
        }

        /// <summary>
        /// Puts the grid just below the model's lowest point, by 1% of the Z extent; min Z 0 with
        /// extent 50 gives -0.5.
        /// </summary>
        private double CalculateHeightOffset()
        {
            return shapeManager.BoundingBox.Min.Z - 0.01 * shapeManager.BoundingBox.Extend.Z;
        }

        /// <summary>
        /// After this Refresh resets until a project is activated again, because activeProject is
        /// null.
        /// </summary>
        private void Clear()
        {
            Reset();
            unitSettings = null;
            activeProject = null;
            majorGridLinesStyle = null;
            minorGridLinesStyle = null;
        }

        /// <summary>
        /// Both styles copy the grid lines layer style and get alpha 70. The minor style also gets
        /// a stroke pattern and a quarter of the thickness.
        /// </summary>
        private void CreateGridLineStyle()
        {
            if (activeProject == null)
            {
                return;
            }

            majorGridLinesStyle = new FeatureStyle((IShapeStyle)activeProject.PredefinedLayers.GridLinesLayer.Style);

            Color color = majorGridLinesStyle.StrokeColor;
            color.A = 70;
            majorGridLinesStyle.StrokeColor = color;

            minorGridLinesStyle = new FeatureStyle((IShapeStyle)activeProject.PredefinedLayers.GridLinesLayer.Style);
            minorGridLinesStyle.StrokePattern = 0xAAAA;
            minorGridLinesStyle.StrokeThickness = minorGridLinesStyle.StrokeThickness / 4;

            color = minorGridLinesStyle.StrokeColor;
            color.A = 70;
            minorGridLinesStyle.StrokeColor = color;
        }

        private void OnCameraChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// The marker is incremented first, so any Refresh that starts later makes this one discard
        /// its result before publishing. A missing project, a hidden layer or no camera removes the
        /// grid.
        /// </summary>
        private void Refresh()
        {
            var currentMarker = System.Threading.Interlocked.Increment(ref refreshMarker);

            if (activeProject == null || !activeProject.LayerProvider.IsLayerVisible(Workspace.PredefinedLayers.GridLinesLayerId) || Camera == null)
            {
                Reset();
                return;
            }

            var onlyMajorGridLines = false;
            double viewWidth = 0;

            var currentCamera = Camera;

            PerspectiveCamera perspectiveCamera;
            OrthographicCamera orthographicCamera;

            // An orthographic camera gives its width directly. When the look direction is nearly
            // parallel to the XY plane (|dot with Z| < 0.06), only major lines are drawn.
            if ((orthographicCamera = currentCamera as OrthographicCamera) != null)
            {
                viewWidth = orthographicCamera.Width;
                onlyMajorGridLines = System.Math.Abs(Vector3D.Dot(Vector3D.UnitZ, Camera.LookDirection)) < 0.06;
            }
            else if ((perspectiveCamera = currentCamera as PerspectiveCamera) != null)
            {
                viewWidth = CalculateWidthForPerspectiveCamera(perspectiveCamera);
            }

            AxisAlignedBox boundingBox = shapeManager.BoundingBox;
            // The grid hides when the view is wider than 100 times the larger XY extent of the
            // model, using an extent of at least 10. Example: extents 30 by 20 hide it beyond
            // 3000. A NaN width also hides it.
            double distanceLimit = System.Math.Max(System.Math.Max(System.Math.Abs(boundingBox.Extend.X), System.Math.Abs(boundingBox.Extend.Y)), 10);

            if (Double.IsNaN(viewWidth) || viewWidth > 100 * distanceLimit)
            {
                Reset();
                return;
            }

            viewWidth = viewWidth.ToDistanceInUnit(unitSettings.DistanceUnit);

            // Chooses a 1-2-5 step. A width of 37 gives power 10, scaled 3.7 and step 5, so the
            // length is 50. A width of 120 gives power 100, scaled 1.2 and step 2, so the length
            // is 200. Scaled values above 5 use 10.
            double powerOfTen = System.Math.Pow(10, System.Math.Floor(System.Math.Log10(viewWidth)));
            double scaledWidth = viewWidth / powerOfTen;

            var gridSpacingStepSize = 10.0;

            if (scaledWidth <= 1)
            {
                gridSpacingStepSize = 1.0;
            }
            else if (scaledWidth <= 2)
            {
                gridSpacingStepSize = 2.0;
            }
            else if (scaledWidth <= 5)
            {
                gridSpacingStepSize = 5.0;
            }

            // Converts the chosen length from the display unit back to model units.
            double gridLength = Distance.ToValue(gridSpacingStepSize * powerOfTen, unitSettings.DistanceUnit);
            double majorDistance = CalculateMajorDistance(gridLength);
            double minorDistance = CalculateMinorDistance(gridLength);

            // Sets a floor on the spacing: minor 0.1, major 0.5 and length 5, keeping the 1:5:50
            // ratio.
            if (minorDistance < 0.1)
            {
                minorDistance = 0.1;
                majorDistance = minorDistance * 5;
                gridLength = majorDistance * 10;
            }

            // The camera target is mapped back through the draw transformation into model
            // coordinates; any NaN component removes the grid.
            Vector3D lookAt = this.camera.LookAt;
            this.shapeManager.ReverseDrawTransformation(ref lookAt);

            if (lookAt.IsPartialNaN)
            {
                Reset();
                return;
            }

            // Snapping X and Y to the major spacing means small pans inside one major cell keep
            // the same center, so no rebuild follows.
            var newCenter = new Vector3D(Normalize(lookAt.X, majorDistance), Normalize(lookAt.Y, majorDistance), CalculateHeightOffset());

            bool isModified;
            LayeredStyledShape[] oldShapes;

            lock (syncRoot)
            {
                // Reset sets length to 0, so right after a reset the first test is true for any
                // nonzero gridLength, and shapes.Length is not reached while shapes is null.
                isModified = !MathPrecision.AlmostEqual(this.length, gridLength, 0.001)
                    || !this.center.AlmostEqual(ref newCenter, 0.001)
                    || onlyMajorGridLines != (this.shapes.Length == 1);
                oldShapes = this.shapes;
            }

            if (!isModified)
            {
                return;
            }

            // Built outside the lock. An extend of 5 · gridLength spans 2.5 lengths each way from
            // the center.
            var newGridLines = new GridLines(this.gridLines.MajorLineSegmentList.Capacity, this.gridLines.MinorLineSegmentList.Capacity);
            newGridLines.Create(newCenter, 5 * gridLength, majorDistance, minorDistance);

            LayeredStyledShape[] array;

            // Major-only mode publishes one shape, otherwise minor then major, so shapes.Length ==
            // 1 identifies the mode in the next comparison.
            if (onlyMajorGridLines)
            {
                array = new LayeredStyledShape[]
                {
                    new LayeredStyledShape(newGridLines.MajorLineSegmentList, majorGridLinesStyle, this.activeProject.PredefinedLayers.GridLinesLayer)
                };
            }
            else
            {
                array = new LayeredStyledShape[]
                {
                    new LayeredStyledShape(newGridLines.MinorLineSegmentList, minorGridLinesStyle, this.activeProject.PredefinedLayers.GridLinesLayer), 
                    new LayeredStyledShape(newGridLines.MajorLineSegmentList, majorGridLinesStyle, this.activeProject.PredefinedLayers.GridLinesLayer)
                };
            }

            // A newer Refresh has started, so this result is dropped without publishing.
            if (currentMarker != System.Threading.Interlocked.Read(ref refreshMarker))
            {
                return;
            }

            // Swaps in the new state and passes the old shapes, so the shape manager replaces
            // them; the event is raised afterwards, outside the lock.
            lock (syncRoot)
            {
                this.gridLines = newGridLines;
                this.shapes = array;
                this.length = gridLength;
                this.center = newCenter;
                this.shapeManager.UpdateGridLines(array, oldShapes);
            }

            EventHandler @event = this.eventHandler;
            if (@event != null)
            {
                @event(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes the grid from the shape manager. Setting length to 0 and shapes to null forces
        /// the next Refresh to rebuild. The event is raised so listeners can update visibility and
        /// the distance texts.
        /// </summary>
        private void Reset()
        {
            shapeManager.ClearGridLines();

            shapes = null;
            length = 0;

            if (!gridLines.IsEmpty)
            {
                gridLines.Clear();
            }

            var handler = eventHandler;

            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The published shapes: one entry in major-only mode, two otherwise, null after Reset.
        /// </summary>
        private LayeredStyledShape[] shapes;
        private readonly object syncRoot;
        private readonly ShapeManager shapeManager;
        private ICamera camera;
        private readonly Session activeSession;
        private EventHandler eventHandler;
        private readonly IEventAggregator eventAggregator;
        private GridLines gridLines;
        /// <summary>
        /// The grid length in model units last published; 0 means the next Refresh must rebuild.
        /// </summary>
        private double length;
        private Vector3D center;
        private ProjectPerspective activeProject;
        /// <summary>
        /// Incremented by each Refresh; a Refresh publishes only if the marker still holds its own
        /// value.
        /// </summary>
        private long refreshMarker;
        private IUnitSettings unitSettings;
        private FeatureStyle majorGridLinesStyle;
        private FeatureStyle minorGridLinesStyle;
        private bool disposed;
    }
}
