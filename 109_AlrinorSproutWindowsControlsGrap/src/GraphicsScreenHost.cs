using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    #region ||   GraphicsScreenHost   ||

    /// <summary>
    /// Host for the <see cref="XnaSimpleControl"/>
    /// <para>
    /// This class has the ability to send messages between the host and the com-
    /// ponent.
    /// </para>
    /// <para>
    /// You can safely replace it with another service or component which delegates
    /// message-delivery to somewhere else (e.g. message broker).
    /// </para>
    /// </summary>
    [Export(typeof(IGraphicsControlHost))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class GraphicsScreenHost : Screen, IGraphicsControlHost, IWeakEventListener<ISettingsChangedEventArgs<UserSettings>> {

        private readonly Host                 host;
        private readonly ISettingGovernor<UserSettings> settingsGovernor;
        private          bool                 disposed;
        private          bool                 isCrosshairVisible;

        /// <summary>
        /// Creates a new instance of the <see cref="GraphicsScreenHost"/> class.
        /// </summary>
        /// <param name="shapeManager">
        /// ShapeManager to use for this graphical view.
        /// </param>
        /// <param name="viewModeManager">
        /// ViewModeManager to use in this graphical view.
        /// </param>
        public GraphicsScreenHost(ShapeManager shapeManager, GraphicalViewModeManager viewModeManager) {
            // The governor is read before the host is built because CreateDefaultCamera and the
            // initial background both take their values from settingsGovernor.Current.
            settingsGovernor = SettingGovernor.Get<UserSettings>();
            host             = new(shapeManager, viewModeManager, CreateDefaultCamera(), settingsGovernor.Current.BackgroundColor);

            // Binding after the host exists lets Caliburn.Micro attach this screen as the data
            // context of the rendering control, so the control can read IsCrosshairVisible and
            // Background from here.
            ViewModelBinder.Bind(this, host.Control, null);

            // The crosshair flag is seeded from the current settings; later changes arrive only
            // through the subscription on the next line.
            IsCrosshairVisible = settingsGovernor.Current.ShowCrosshair;
            // Subscribing last means Listen cannot run before host and the crosshair flag are set
            // up.
            settingsGovernor.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Gets the background of this host.
        /// </summary>
        public Brush Background => host.Background;

        /// <summary>
        /// Gets/sets the camera of this host.
        /// </summary>
        public ICamera Camera {
            get => host.Camera;
            set => host.Camera = value;
        }

        /// <summary>
        /// Gets the event-source for events like MouseClick.
        /// </summary>
        public FrameworkElement EventSource => host.EventSource;

        /// <summary>
        /// Gets, whether the crosshair is supposed to be rendered.
        /// </summary>
        public Boolean IsCrosshairVisible {
            get => isCrosshairVisible;
            private set => isCrosshairVisible = value;
        }

        /// <summary>
        /// Gets the shape-manager of this host.
        /// </summary>
        public ShapeManager ShapeManager => host.ShapeManager;

        #region ||   IGraphicsControlHost Members   ||

        /// <summary>
        /// Centers the currently loaded scene to the specified object.
        /// </summary>
        /// <param name="reference">
        /// Object to zoom to.
        /// </param>
        public void CenterTo(IObjectReference reference) {
            host.CenterTo(reference);
        }

        /// <summary>
        /// Disposes of this host.
        /// </summary>
        public void Dispose() {
            if (disposed) {
                return;
            }

            host.Dispose();
            disposed = true;
        }

        /// <summary>
        /// Updates the reference-cursor.
        /// </summary>
        public void RefreshCursor() {
            host.RefreshCursor();
        }

        /// <summary>
        /// Reloads this host.
        /// </summary>
        /// <param name="resetCamera">
        /// Specifies, whether the camera should be reset before loading the
        /// scene.
        /// </param>
        public void Reload(Boolean resetCamera) {
            host.Reload(resetCamera);
        }

        /// <summary>
        /// Resets the camera to the initial position.
        /// </summary>
        public void ResetCamera() {
            host.ResetCamera();
        }

        /// <summary>
        /// Saves the current image using the specified encoder using the giv-
        /// en stream.
        /// </summary>
        /// <param name="encoder">
        /// Encoder to use.
        /// </param>
        /// <param name="target">
        /// Target stream.
        /// </param>
        public void SaveAs(BitmapEncoder encoder, Stream target) {
            host.SaveAs(encoder, target);
        }

        /// <summary>
        /// Sets the camera to a predefined perspective.
        /// </summary>
        /// <param name="direction">
        /// Direction of the camera to set up.
        /// </param>
        public void SetPredefinedPerspective(PredefinedDirection direction) {
            host.SetPredefinedPerspective(direction);
        }

        /// <summary>
        /// Zooms the camera to a specified object
        /// </summary>
        /// <param name="reference">
        /// Object to zoom to.
        /// </param>
        public void ZoomTo(IObjectReference reference) {
            host.ZoomTo(reference);
        }

        /// <summary>
        /// Zooms the camera to a specified object.
        /// </summary>
        /// <param name="reference">
        /// Object to zoom to.
        /// </param>
        /// <param name="considerVisibleShapesOnly">
        /// Indicates whether only visible shapes should be considered for zoo-
        /// ming or not.
        /// </param>
        public void ZoomTo(IObjectReference reference, Boolean considerVisibleShapesOnly) {
            host.ZoomTo(reference, considerVisibleShapesOnly);
        }

        /// <summary>
        /// Zooms the camera to all objects
        /// </summary>
        /// <param name="considerVisibleShapesOnly">
        /// Indicates whether only visible shapes should be considered for zoo-
        /// ming or not.
        /// </param>
        public void ZoomAll(Boolean considerVisibleShapesOnly) {
            host.ZoomAll(considerVisibleShapesOnly);
        }

        #endregion

        #region ||   IWeakEventListener<UserSettings>   ||

        /// <summary>
        /// Runs whenever the user settings change; the message itself is not read, all values come
        /// from settingsGovernor.Current at the time of the call.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>.Listen(Object sender, ISettingsChangedEventArgs<UserSettings> message) {
            // The colour is captured now, outside the deferred action, so the brush uses the
            // settings as they were when this change was raised.
            var color = settingsGovernor.Current.BackgroundColor;
            // The brush is assigned to a WPF control, so the assignment is deferred onto the UI
            // thread; the settings event may be raised from another thread.
            Execute.DeferOnUIThread(() => {
                // A new brush is created because the previous one is frozen and cannot be changed
                // in place.
                host.Control.Background = new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
                // Freezing makes the brush immutable, as in the Host constructor.
                host.Control.Background.Freeze();
            });

            // The crosshair flag is set immediately, not deferred, and Refresh then tells bound
            // views that all properties may have changed, since the private setter raises no
            // change notice of its own.
            IsCrosshairVisible = settingsGovernor.Current.ShowCrosshair;
            Refresh();
        }

        #endregion

        /// <summary>
        /// Builds the initial camera from the user's display settings; this runs once, in the
        /// constructor, and later settings changes do not rebuild it.
        /// </summary>
        private ICamera CreateDefaultCamera() {
            OrthographicCamera camera = new();

            var settings = settingsGovernor.Current;

            // Each Modify call switches one camera mode flag on or off from the matching setting,
            // so lighting, wireframe and solid rasterization are set independently of each other.
            camera.CameraMode    = camera.CameraMode.Modify(settings.LightingEnabled, CameraMode.Lighting);
            camera.CameraMode    = camera.CameraMode.Modify(settings.WireframeEnabled, CameraMode.Wireframe);
            camera.CameraMode    = camera.CameraMode.Modify(settings.SolidEnabled, CameraMode.Solid);
            camera.LightIntensity = settings.LightIntensity;
            camera.PointSize = settings.PointSize;

            return camera;
        }

        #region ||   Host   ||

        /// <summary>
        /// Owns the rendering control, viewport and trackball for one GraphicsScreenHost and
        /// disposes them together.
        /// </summary>
        private sealed class Host : GraphicsControlHost {

            private readonly XnaSimpleControl control;
            private          Boolean          disposed;

            public Host(ShapeManager        shapeManager,
                        GraphicalViewModeManager viewModeManager,
                        ICamera            camera,
                        Alrinor.Sprout.Media.Color backgroundColor) {

                ShapeManager = shapeManager;

                control = new() {
                    Focusable = true
                };

                // The viewport must exist before the trackball, which is created from
                // Viewport.Camera.
                Viewport = new(control.MainControl, camera);
                Trackball    = new(Viewport.Camera, control.EventSource, shapeManager, viewModeManager);

                control.Background = new SolidColorBrush(Color.FromArgb(backgroundColor.A, backgroundColor.R, backgroundColor.G, backgroundColor.B));
                // A frozen brush is immutable, so WPF need not track it for changes.
                control.Background.Freeze(); // performance is better in this case

                // The viewport is registered with the shape manager before the trackball starts
                // listening to input.
                shapeManager.AddViewport(Viewport);
                Trackball.AttachEventSource();
            }

            public override Brush Background => control.Background;

            public XnaSimpleControl Control => control;

            public override FrameworkElement EventSource => control.EventSource;

            /// <summary>
            /// Disposing a second time does nothing, because of the disposed flag.
            /// </summary>
            public override void Dispose() {
                if (disposed) {
                    return;
                }

                // The shape manager is disposed here as well, so it must not be shared with other
                // views that outlive this host.
                ShapeManager.Dispose();

                // The property is cleared after disposal so this host keeps no reference to the
                // disposed shape manager.
                ShapeManager = null;

                Viewport.Dispose();

                control.Dispose();

                Trackball.Dispose();

                disposed = true;
            }
        }

        #endregion
    }

    #endregion
}
