using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Scanning.Clipping;
using Alrinor.Sprout.Windows.Controls.GraphicalView.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Brush = System.Windows.Media.Brush;
using Color = System.Windows.Media.Color;
using IWeakEventListener = Alrinor.Sprout.Utility.Events.IWeakEventListener;
using Point = System.Windows.Point;
using SelectionChangedEventArgs = Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public sealed class ProjectDocumentProvider : Screen,
        IProjectDocumentProvider,
        IDisposable,
        IHandle<ProjectDeactivatingEventArgs>,
        IHandle<SetPredefinedDirectionEventArgs>,
        IHandle<SetProjectionEventArgs>,
        IHandle<SetCameraModeEventArgs>,
        IHandle<SetLightIntensityEventArgs>,
        IHandle<SetPointSizeEventArgs>,
        IHandle<LookAtEventArgs>,
        IHandle<LockLookAtEventArgs>,
        IHandle<ZoomToEventArgs>,
        IHandle<ZoomChangeRequestEventArgs>,
        IHandle<PanChangeRequestEventArgs>,
        IHandle<SelectionChangedEventArgs>,
        IHandle<SetReliefStateEventArgs>,
        IHandle<SaveRenderTargetEventArgs>,
        IHandle<LookAroundChangeRequestEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>,
        IWeakEventListener
    {
        #region Private Fields

        private readonly ClipPlaneManager clipPlaneManager;
        private readonly IEventAggregator eventAggregator;
        private readonly GeoreferencedImageManager georeferencedImageManager;
        private readonly GNSSProposedBaselineEstablisher gnssProposedBaselineEstablisher;
        private readonly GridLinesDisplayManager gridLinesDisplayManager;
        private readonly DelegateCommand setProjectionOrthometricCommand;
        private readonly DelegateCommand setProjectionPerspectiveCommand;
        private readonly ISettingGovernor<UserSettings> settingsGovernor;
        private readonly ShapeManager shapeManager;
        private readonly SynchronizeGoogleEarthView synchronizeGoogleEarth;
        private readonly TileDisplayManager tileDisplayManager;
        private readonly Trackball trackball;
        private readonly XnaRenderViewport viewport;
        private readonly XnaCompositeControl xnaControl;

        private bool disposed;
        private bool isOrthometricProjectionEnabled;
        private bool isPerspectiveProjectionEnabled;

        #region INotifyPropertyChanged

        private Brush background;
        private bool isCrosshairVisible;

        #endregion

        #endregion Private Fields

        #region Public Constructors

        public ProjectDocumentProvider(IEventAggregator eventAggregator, ShapeManager shapeManager)
        {
            if (eventAggregator == null)
            {
                throw new ArgumentNullException(nameof(eventAggregator));
            }

            if (shapeManager == null)
            {
                throw new ArgumentNullException(nameof(shapeManager));
            }

            // A view can only be built while a session is active. Without one, construction fails
            // before anything is subscribed.
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.eventAggregator = eventAggregator;
            this.shapeManager = shapeManager;
            isOrthometricProjectionEnabled = true;
            isPerspectiveProjectionEnabled = true;
            // Subscribing here means message handlers may run even on a partly built instance if
            // construction later throws.
            eventAggregator.Subscribe(this);

            xnaControl = new XnaCompositeControl { Focusable = true };
            ViewModelBinder.Bind(this, xnaControl, null);
            xnaControl.MouseDown += OnMouseDown;
            // The settings governor has to be assigned before the viewport is created, because
            // CreateDefaultCamera reads the current settings.
            settingsGovernor = SettingGovernor.Get<UserSettings>();

            // The viewport comes first. The trackball and the display managers below are all built
            // around its camera.
            viewport = new XnaRenderViewport(xnaControl.MainControl, CreateDefaultCamera());

            trackball = new ProjectTrackball(viewport.Camera, xnaControl.EventSource, shapeManager, ProjectGraphicalViewModeManager.Instance);
            tileDisplayManager = new TileDisplayManager(this.shapeManager, viewport.Camera);
            tileDisplayManager.CopyrightInfoRefreshRequired += OnCopyrightInfoRefreshRequired;

            georeferencedImageManager = new GeoreferencedImageManager(this.shapeManager);

            gridLinesDisplayManager = new GridLinesDisplayManager(this.shapeManager, viewport.Camera);
            gridLinesDisplayManager.GridLinesRefreshed += OnGridLinesRefreshed;

            clipPlaneManager = new ClipPlaneManager(this.shapeManager, viewport.Camera);
            gnssProposedBaselineEstablisher = new GNSSProposedBaselineEstablisher(this.shapeManager);
            setProjectionPerspectiveCommand = new DelegateCommand(ProjectionPerspective, c => isPerspectiveProjectionEnabled);
            setProjectionOrthometricCommand = new DelegateCommand(ProjectionOrthometric, c => isOrthometricProjectionEnabled);

            shapeManager.AddViewport(viewport);
            shapeManager.ShapesCleared += OnShapesCleared;
            shapeManager.ShapesLoaded += OnShapesLoaded;
            shapeManager.ShapesRefreshed += OnShapesRefreshed;
            shapeManager.VirtualShapesModified += OnVirtualShapesModified;

            synchronizeGoogleEarth = new SynchronizeGoogleEarthView(this.eventAggregator, viewport.Camera);

            var color = settingsGovernor.Current.BackgroundColor;
            var brush = new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
            // The brush is frozen, which makes it immutable in WPF and lets the same instance be
            // shared without change tracking.
            brush.Freeze();
            Background = brush;
            xnaControl.EnableKeyboardShortcuts = true;
            IsCrosshairVisible = settingsGovernor.Current.ShowCrosshair;

            settingsGovernor.EventAggregator.Subscribe(this);
            // The provider is registered as an export only after construction has fully finished.
            ServiceProvider.Current.RegisterExport<IProjectDocumentProvider>(this);
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>.Listen(object sender, ISettingsChangedEventArgs<UserSettings> message)
        {
            // The brush and crosshair setters raise no change notification themselves. The Refresh
            // call at the end raises one for all properties, and that is what updates the
            // bindings.
            var color = settingsGovernor.Current.BackgroundColor;
            var brush = new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
            brush.Freeze();
            Background = brush;
            IsCrosshairVisible = settingsGovernor.Current.ShowCrosshair;
            // A relief or look-around change is passed on as the same request a user action would
            // publish. For relief, this listener runs again after the handler writes the setting,
            // and the second pass ends at the equality check in the handler, so the loop stops.
            if (message.ModifiedProperties.Contains(nameof(UserSettings.ReliefEnabled)))
            {
                eventAggregator.Publish(new SetReliefStateEventArgs(settingsGovernor.Current.ReliefEnabled));
            }
            if (message.ModifiedProperties.Contains(nameof(UserSettings.LookAroundEnabled)))
            {
                eventAggregator.Publish(new LookAroundChangeRequestEventArgs(settingsGovernor.Current.LookAroundEnabled));
            }

            Refresh();
        }

        #endregion Public Constructors

        #region Public Properties

        public Brush Background
        {
            get
            {
                return background;
            }
            private set
            {
                background = value;
            }
        }

        public ICamera Camera => viewport.Camera;

        public IClipPlaneManager ClipPlaneManager => clipPlaneManager;

        public bool IsCrosshairVisible
        {
            get
            {
                return isCrosshairVisible;
            }
            private set
            {
                isCrosshairVisible = value;
            }
        }

        public IShapeManager ShapeManager => shapeManager;

        #endregion Public Properties

        #region Public Methods

        public ICameraFlightRecorder CreateCameraFlightRecorder(ICameraFlight cameraFlight, string filename, VideoFormat videoFormat)
        {
            return new CameraFlightRecorder(shapeManager, (CameraFlight)cameraFlight, filename, videoFormat);
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            // Event handlers are detached from each manager before that manager is disposed, so no
            // callback reaches this instance while teardown is in progress. A second call returns
            // straight away.
            clipPlaneManager.Dispose();
            shapeManager.ShapesRefreshed -= OnShapesRefreshed;
            shapeManager.ShapesLoaded -= OnShapesLoaded;
            shapeManager.ShapesCleared -= OnShapesCleared;
            shapeManager.VirtualShapesModified -= OnVirtualShapesModified;
            tileDisplayManager.CopyrightInfoRefreshRequired -= OnCopyrightInfoRefreshRequired;
            tileDisplayManager.Dispose();
            georeferencedImageManager.Dispose();
            gridLinesDisplayManager.GridLinesRefreshed -= OnGridLinesRefreshed;
            gridLinesDisplayManager.Dispose();
            gnssProposedBaselineEstablisher.Dispose();
            xnaControl.MouseDown -= OnMouseDown;
            trackball.Dispose();
            viewport.Dispose();
            xnaControl.Dispose();

            synchronizeGoogleEarth.Dispose();
            // The subscription to the settings aggregator made in the constructor is not part of
            // this unsubscribe call.
            eventAggregator.Unsubscribe(this);

            disposed = true;
        }

        #endregion Public Methods

        #region IHandle Implementations

        void IHandle<LockLookAtEventArgs>.Handle(LockLookAtEventArgs message)
        {
            trackball.IsLookAtPointFixed = message.IsLocked;
        }

        void IHandle<LookAtEventArgs>.Handle(LookAtEventArgs message)
        {
            var position = message.Position;
            // The target point is moved from model coordinates into drawing coordinates before the
            // camera shifts to it.
            shapeManager.DrawTransformation.Apply(ref position);
            trackball.Camera.ShiftTo(position);
        }

        void IHandle<PanChangeRequestEventArgs>.Handle(PanChangeRequestEventArgs message)
        {
            // A pan is expressed as a move from the origin to (DeltaX, DeltaY) in screen offsets.
            // The explicit notification makes the view redraw.
            trackball.Camera.Pan(new Vector2D(0d, 0d), new Vector2D(message.DeltaX, message.DeltaY), shapeManager, true);
            trackball.Camera.NotifyCameraChanged();
        }

        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // Camera settings are saved before the project closes, and the look-at lock is
            // released so it does not carry over to the next project.
            SaveCameraSettings();
            trackball.IsLookAtPointFixed = false;
        }

        void IHandle<SaveRenderTargetEventArgs>.Handle(SaveRenderTargetEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();
            // Saving the render target is marshalled to the UI thread, because the message may be
            // handled on another thread.
            Execute.OnUIThread(() => viewport.RenderTarget.SaveAs(message.Encoder, message.Target));
        }

        void IHandle<SelectionChangedEventArgs>.Handle(SelectionChangedEventArgs message)
        {
            // Selections that came from this view's own trackball are ignored. Any other source
            // switches highlighting to point selection.
            if (trackball == message.SelectionSource)
            {
                return;
            }

            trackball.Camera.PointCloudHighlighting.SelectionKind = SelectionKind.Point;
        }

        void IHandle<SetCameraModeEventArgs>.Handle(SetCameraModeEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();
            var camera = viewport.Camera;

            // An unchanged mode returns early, so no change notification is raised.
            if (camera.CameraMode == message.CameraMode)
            {
                return;
            }

            camera.CameraMode = message.CameraMode;
            // Switching to a 2D mode places the camera straight above the look-at point and keeps
            // its distance. For example, a look-at of (10, 20, 0) with the camera 50 units away
            // gives a position of (10, 20, 50). LookAt is captured before Reset and applied again
            // after it, because Reset overwrites the camera's placement.
            if (camera.CameraMode.Is2D())
            {
                // Perspective projection is offered only outside 2D modes. The two
                // RaiseCanExecuteChanged calls below make bound controls query the commands again.
                isPerspectiveProjectionEnabled = false;

                var lookAt = camera.LookAt;
                var oldCameraDistance = (camera.Position - camera.LookAt).Length();
                var toGroundOrientation = Vector3D.UnitZ;
                var newCameraPosition = camera.LookAt + toGroundOrientation * oldCameraDistance;
                camera.Reset();
                camera.LookAt = lookAt;
                camera.Position = newCameraPosition;
            }
            else if (camera.CameraMode.Is3D())
            {
                isPerspectiveProjectionEnabled = true;
            }
            else if (camera.CameraMode.IsClampToGround())
            {
                isPerspectiveProjectionEnabled = true;
            }
            setProjectionOrthometricCommand.RaiseCanExecuteChanged();
            setProjectionPerspectiveCommand.RaiseCanExecuteChanged();

            camera.NotifyCameraChanged();
        }

        void IHandle<SetLightIntensityEventArgs>.Handle(SetLightIntensityEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();
            var camera = viewport.Camera;
            // Values that are nearly equal count as unchanged, so repeated slider values cause no
            // redraw.
            if (MathPrecision.AlmostEqual(camera.LightIntensity, message.LightIntensity))
            {
                return;
            }

            camera.LightIntensity = message.LightIntensity;
            camera.NotifyCameraChanged();
        }

        void IHandle<SetPointSizeEventArgs>.Handle(SetPointSizeEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();
            var camera = viewport.Camera;

            if (MathPrecision.AlmostEqual(camera.PointSize, message.PointSize))
            {
                return;
            }

            camera.PointSize = message.PointSize;
            camera.NotifyCameraChanged();
        }

        void IHandle<SetPredefinedDirectionEventArgs>.Handle(SetPredefinedDirectionEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();
            trackball.SetPredefinedPerspective(message.Direction);
            trackball.Camera.ZoomAll(0.97f);
        }

        void IHandle<SetProjectionEventArgs>.Handle(SetProjectionEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();

            var projection = message.Projection;
            switch (projection)
            {
                case Projection.Perspective:
                {
                    OnProjectionPerspective(this);
                    break;
                }
                case Projection.Orthometric:
                {
                    OnProjectionOrthometric(this);
                    break;
                }
            }

            // Settings are saved after every projection request, including one that changed
            // nothing, so ProjectionType in the settings follows the camera class.
            SaveCameraSettings();
        }

        void IHandle<SetReliefStateEventArgs>.Handle(SetReliefStateEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();

            if (settingsGovernor == null)
            {
                return;
            }

            // The writable copy is changed and then stored through Update, which is what produces
            // the settings-changed notification.
            var userSettings = settingsGovernor.GetWritableSettings();
            if (userSettings.ReliefEnabled == message.IsEnabled)
            {
                return;
            }

            userSettings.ReliefEnabled = message.IsEnabled;
            settingsGovernor.Update(userSettings);
        }

        void IHandle<LookAroundChangeRequestEventArgs>.Handle(LookAroundChangeRequestEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();
            var camera = viewport?.Camera;
            if (camera == null)
            {
                return;
            }

            if (camera.LookAroundEnabled == message.IsActive)
            {
                return;
            }

            camera.LookAroundEnabled = message.IsActive;
        }

        void IHandle<ZoomChangeRequestEventArgs>.Handle(ZoomChangeRequestEventArgs message)
        {
            if (message.ResetZoom)
            {
                trackball.Camera.ZoomAll(0.97f);
            }
            else
            {
                // A programmatic zoom is centred at (1, 1) in screen coordinates.
                trackball.Camera.Zoom(new Vector2D(1d, 1d), message.Delta, shapeManager, false);
            }

            trackball.Camera.NotifyCameraChanged();
        }

        void IHandle<ZoomToEventArgs>.Handle(ZoomToEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();
            var bBox = message.BoundingBox;
            // The box arrives in model coordinates and is moved into drawing coordinates here, so
            // it can be compared with the camera's bounding box, which is already in drawing
            // coordinates.
            shapeManager.DrawTransformation.Apply(ref bBox);
            var delta = trackball.Camera.BoundingBox.Maximum - trackball.Camera.BoundingBox.Minimum;
            var lambda = delta.Length();
            var delta2 = bBox.Extend;
            if (delta2.Length() < lambda / 1e-06f)
            {
                bBox = bBox.Expand(lambda * 1e-05);
            }

            delta2 = bBox.Extend;
            // This applies a floor on size. A box whose diagonal is shorter than 0.01, such as a
            // single point, is grown by 0.01 so the zoom has a non-zero extent to fit.
            if (delta2.Length() < 0.01)
            {
                bBox = bBox.Expand(0.01);
            }

            // Zooming stops here if any coordinate is still undefined after the expansions, so an
            // undefined box never reaches ZoomExtents.
            if (bBox.IsNaN)
            {
                return;
            }

            trackball.Camera.ZoomExtents(bBox.AsBoundingBox(), 0.97f);
        }

        #endregion IHandle Implementations

        #region Private Methods

        private ICamera CreateDefaultCamera()
        {
            ICamera camera;

            var userSettings = settingsGovernor.Current;

            // The camera class comes from ProjectionType, and the mode bits come from CameraMode.
            // An unrecognised or empty value in either one falls back to perspective and 3D.
            if (string.Equals(userSettings.ProjectionType, "Orthographic"))
            {
                camera = new OrthographicCamera();
            }
            else
            {
                camera = new PerspectiveCamera();
            }

            string cameraModeDefinition = userSettings.CameraMode;
            if (string.Equals(cameraModeDefinition, ProjectionTypes.Planar))
            {
                camera.CameraMode = camera.CameraMode.Modify(CameraMode.ViewModes, CameraMode.View2D);
            }
#if OTHER_DOMAIN_VERSION
            else if (string.Equals(cameraModeDefinition, ProjectionTypes.Orthographic))
            {
                camera.CameraMode = camera.CameraMode.Modify(CameraMode.ViewModes, CameraMode.Orthographic);
            }
#endif
            else
            {
                camera.CameraMode = camera.CameraMode.Modify(CameraMode.ViewModes, CameraMode.View3D);
            }

            // Lighting, wireframe and solid bits are restored one at a time, and the projection
            // bits set above are left as they are.
            camera.CameraMode = camera.CameraMode.Modify(userSettings.LightingEnabled, CameraMode.Lighting);
            camera.CameraMode = camera.CameraMode.Modify(userSettings.WireframeEnabled, CameraMode.Wireframe);
            camera.CameraMode = camera.CameraMode.Modify(userSettings.SolidEnabled, CameraMode.Solid);

            camera.LightIntensity = userSettings.LightIntensity;
            camera.PointSize = userSettings.PointSize;

            return camera;
        }

        private void OnCopyrightInfoRefreshRequired(object sender, EventArgs e)
        {
            var message = e as CopyrightInfoChangedEventArgs;
            if (message == null)
            {
                return;
            }

            var control = xnaControl;
            if (control == null)
            {
                return;
            }

            control.UpdateCopyrightInfo(message.CopyrightInfo, message.IsRequired);
        }

        private void OnGridLinesRefreshed(object sender, EventArgs e)
        {
            if (!(sender is GridLinesDisplayManager message))
            {
                return;
            }

            var control = xnaControl;
            if (control == null)
            {
                return;
            }

            control.UpdateScale(message.MajorDistance, message.MinorDistance, message.IsVisible);
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double click of the middle button zooms to the whole scene. Focus is then
            // returned to the control so keyboard shortcuts keep working.
            if (e.ChangedButton != MouseButton.Middle)
            {
                return;
            }

            if (e.ClickCount != 2)
            {
                return;
            }

            trackball.Camera.ZoomAll(0.97f);
            xnaControl.Focus();
        }

        private void OnProjectionOrthometric(object o)
        {
            // The call is skipped when the camera already has this type, so the instance is never
            // swapped without need.
            if (viewport.Camera is OrthographicCamera)
            {
                return;
            }

            // The new camera is built from the current one, and every holder of the camera is
            // pointed at the replacement: viewport, trackball, tile manager and grid-line manager.
            // Any component that still held the old instance would keep steering a camera that is
            // no longer drawn. The event tells the rest of the application that the instance
            // changed.
            viewport.Camera = new OrthographicCamera(viewport.Camera);
            trackball.Camera = viewport.Camera;
            tileDisplayManager.Camera = viewport.Camera;
            gridLinesDisplayManager.Camera = viewport.Camera;
            viewport.Camera.NotifyCameraChanged();
            eventAggregator.Publish(new CameraChangedEventArgs(viewport.Camera));
        }

        private void OnProjectionPerspective(object o)
        {
            if (viewport.Camera is PerspectiveCamera)
            {
                return;
            }

            viewport.Camera = new PerspectiveCamera(viewport.Camera);
            trackball.Camera = viewport.Camera;
            tileDisplayManager.Camera = viewport.Camera;
            gridLinesDisplayManager.Camera = viewport.Camera;
            viewport.Camera.NotifyCameraChanged();
            eventAggregator.Publish(new CameraChangedEventArgs(viewport.Camera));
        }

        private void OnShapesCleared(object sender, ShapesClearedEventArgs e)
        {
            eventAggregator.Publish(new SceneClearedEventArgs(shapeManager, viewport));
        }

        private void OnShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            var camera = trackball.Camera;
            // The scene bounds are set first, because the Reset and ZoomAll calls below depend on
            // them.
            camera.BoundingBox = e.ViewBoundingBox.AsBoundingBox();

            if (e.ResetCamera)
            {
                camera.Reset();
                camera.ZoomAll(0.97f);
            }
            else if (e.OldDrawTransformation != null && !e.OldDrawTransformation.Equals(e.NewDrawTransformation))
            {
                var lookAt = new Vector3D(camera.LookAt.X, camera.LookAt.Y, camera.LookAt.Z);
                e.OldDrawTransformation.Reverse(ref lookAt);
                var position = new Vector3D(camera.Position.X, camera.Position.Y, camera.Position.Z);
                e.OldDrawTransformation.Reverse(ref position);

                var newLookAt = Vector3D.Zero;
                var newPosition = Vector3D.Zero;
                Alrinor.Sprout.Graphics.Xna.Geometry.XnaExtensions.ToVector3(lookAt, e.NewDrawTransformation, ref newLookAt);
                Alrinor.Sprout.Graphics.Xna.Geometry.XnaExtensions.ToVector3(position, e.NewDrawTransformation, ref newPosition);

                camera.LookAt = newLookAt;
                camera.Position = newPosition;
            }

            if (shapeManager.PredefinedLayers != null)
            {
                var color = ((PredefinedLayers)shapeManager.PredefinedLayers).Highlighting.Style.StrokeColor;
                // Colour bytes are scaled to 0..1 for the shader vector, and alpha is fixed at
                // 0.3. For example, a stroke of (255, 128, 0) becomes (1.0, 0.502, 0.0, 0.3).
                camera.PointCloudHighlighting.Color = new SharpDX.Vector4(color.R/255f, color.G/255f, color.B/255f, 0.3f);
            }

            eventAggregator.Publish(new SceneLoadedEventArgs(shapeManager, viewport));
        }

        private void OnShapesRefreshed(object sender, ShapesRefreshedEventArgs e)
        {
            // A Flush refresh leaves the camera where it is. Every other kind checks whether
            // anything is still visible in the current view.
            if (e.Kind != ShapesRefreshedKind.Flush)
            {
                var resetCamera = true;
                var camera = trackball.Camera;

                // The look-at point is taken back into model coordinates, and its Z becomes the
                // fallback height (DefaultZ) for entities that have no Z.
                var lookAt = new Vector3D(camera.LookAt.X, camera.LookAt.Y, camera.LookAt.Z);
                shapeManager.DrawTransformation.Reverse(ref lookAt);
                // The eight frustum corners are moved from drawing coordinates back to model
                // coordinates, so the search below runs in the same space as the entities. The
                // first four corners and the last four corners go to the two faces of the Frustum.
                var corners = camera.BoundingFrustum.GetCorners();
                for (var i = 0; i < corners.Length; i++)
                {
                    shapeManager.ReverseDrawTransformation(ref corners[i]);
                }

                var frustum = new Frustum(corners.Take(4).Reverse().ToArray(), corners.Skip(4).Reverse().ToArray());
                shapeManager.GetContainedEntities(frustum, new SelectionOptions
                {
                    OnlyVisible = true,
                    OnlyUnlocked = false,
                    IncludeScans = true,
                    IncludeSolidFaces = true,
                    IncludeMeshFaces = true,
                    IncludeImageTileFaces = true,
                    PartiallyContained = true,
                    DefaultZ = lookAt.Z,
                    SearchCancellationPredicate = shapes =>
                    {
                        if (resetCamera && shapes.Any())
                        {
                            resetCamera = false;
                        }

                        return !resetCamera;
                    }
                }
                );

                // Nothing visible was found inside the view, so the camera is reset and zoomed to
                // the whole scene instead of showing an empty view.
                if (resetCamera)
                {
                    camera.Reset();
                    camera.ZoomAll(0.97f);
                }
            }

            eventAggregator.Publish(new SceneRefreshedEventArgs(shapeManager, viewport));
        }

        private void OnVirtualShapesModified(object sender, EventArgs e)
        {
            eventAggregator.Publish(new VirtualShapesModifiedEventArgs(shapeManager, viewport));
        }

        private void ProjectionOrthometric(object o)
        {
            eventAggregator.Publish(new SetProjectionEventArgs(Projection.Orthometric));
        }

        private void ProjectionPerspective(object o)
        {
            eventAggregator.Publish(new SetProjectionEventArgs(Projection.Perspective));
        }

        private void SaveCameraSettings()
        {
            var camera = viewport.Camera;
            if (camera == null)
            {
                return;
            }

            var userSettings = settingsGovernor.GetWritableSettings();
            userSettings.LightIntensity = camera.LightIntensity;
            userSettings.PointSize = camera.PointSize;

            // Only the projection bits of the camera mode are stored in CameraMode. The camera
            // class is stored on its own in ProjectionType. Both sets of strings have to match the
            // ones CreateDefaultCamera compares against, or a saved view comes back in a different
            // projection.
            var cameraMode = camera.CameraMode & CameraMode.ViewModes;
            switch (cameraMode)
            {
                case CameraMode.View2D:
                {
                    userSettings.CameraMode = ProjectionTypes.Planar;
                    break;
                }
#if OTHER_DOMAIN_VERSION
                case CameraMode.Orthographic:
                {
                    userSettings.CameraMode = ProjectionTypes.Orthographic;
                    break;
                }
#endif
                default:
                {
                    userSettings.CameraMode = ProjectionTypes.Perspective;
                    break;
                }
            }

            var projectionType = camera.ProjectionType;
            if (projectionType == ProjectionType.Orthographic)
            {
                userSettings.ProjectionType = "Orthographic";
            }
            else
            {
                userSettings.ProjectionType = "Perspective";
            }

            userSettings.LightingEnabled = camera.CameraMode.IsLightingEnabled();
            userSettings.WireframeEnabled = camera.CameraMode.IsWireframeEnabled();
            userSettings.SolidEnabled = camera.CameraMode.IsSolidEnabled();
            userSettings.LookAroundEnabled = camera.LookAroundEnabled;

            // Settings are written only when something differs, so an unchanged camera causes no
            // settings-changed notification.
            if (!userSettings.Equals(settingsGovernor.Current))
            {
                settingsGovernor.Update(userSettings);
            }
        }

        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        #endregion Private Methods
    }
}
