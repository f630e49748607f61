/*
 * Decides which map tiles should be shown for the current camera and project, and keeps that
 * decision current as model, project, settings and camera events arrive. The constructor needs an
 * active session, reads a tile cap from the application settings, subscribes to the settings
 * governors, camera, shape manager and event aggregators, then registers itself as the
 * IGeoreferencedImageFactory export. Pending tiles wait in a blocking backlog, and a semaphore
 * sized from the processor count bounds concurrent fetches. Model-changing and model-cleared
 * events empty the backlog and the visible set, while model-changed events only set
 * reloadRequired. Dispose closes the backlog, cancels the shared token and waits for any loader
 * thread before releasing the token source.
 */
namespace Alrinor.Sprout.Interactivity
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Threading;

    using Caliburn.Micro;

    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Contracts.Geospatial;
    using Alrinor.Sprout.Geomatics.Geospatial;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Graphics.Xna.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;

    using NLog;


    /// <summary>
    /// Responsible for managing which tiles are displayed.
    /// </summary>
    public sealed partial class TileDisplayManager : IHandle<ModelClearedEventArgs>,
                                                     IHandle<ModelChangingEventArgs>,
                                                     IHandle<ModelChangedEventArgs>,
                                                     IWeakEventListener<ProjectDeactivatingEventArgs>,
                                                     IWeakEventListener<ProjectPostActivatedEventArgs>,
                                                     IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
                                                     IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>,
                                                     IGeoreferencedImageFactory
    {
        /// <summary>
        /// At least two fetch slots, or one per processor when there are more: a single-core
        /// machine gets 2, an eight-core machine gets 8.
        /// </summary>
        private static readonly int FetchTaskLimit = System.Math.Max(2, System.Environment.ProcessorCount);
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private static readonly System.Drawing.Brush DefaultBackgroundBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(200, 255, 255, 255));
        private static readonly System.Drawing.FontFamily DefaultFontFamily = new System.Drawing.FontFamily("");
        private static readonly System.Drawing.Font DefaultFont = new System.Drawing.Font(DefaultFontFamily, 8f);
        private static readonly System.Drawing.Brush DefaultForegroundBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(33, 33, 33));
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Initial and maximum counts are equal, so no more than FetchTaskLimit holders can run at
        /// once.
        /// </summary>
        private readonly SemaphoreSlim fetchSemaphore = new SemaphoreSlim(FetchTaskLimit, FetchTaskLimit);
        private readonly object loadTilesLock = new object();
        private readonly int maxTiles;
        private readonly Timer refreshTimer;
        private readonly ISettingGovernor<ServiceSettings> serviceSettingsGovernor;
        private readonly ShapeManager shapeManager;
        /// <summary>
        /// The backlog is emptied by ClearBacklog and closed to further additions by Dispose.
        /// </summary>
        private readonly BlockingCollection<TileDefinition> tileBacklog = new BlockingCollection<TileDefinition>();
        private readonly TileProvider tileProvider;
        private readonly ISettingGovernor<UserSettings> userSettingsGovernor;

        /// <summary>
        /// Identifies the set of visible tiles.
        /// </summary>
        private readonly HashSet<ImageTileStyledShape> visibleTiles = new HashSet<ImageTileStyledShape>();

        private readonly object visibleTilesLock = new object();
        private ProjectPerspective activeProject;
        private ICamera camera;
        private bool disposed;
        private bool initialLoadComplete;
        private bool reliefEnabled;
        private bool reloadRequired;
        private StringIdSet requiredTiles = new StringIdSet();

        /// <summary>
        /// The geospatial service.
        /// </summary>
        private IGeospatialServiceSettings service;

        private Thread tileLoaderThread;
        private ITileSource tileSource;
        /// <summary>
        /// Starting with an empty delegate lets the handler be invoked without a null check.
        /// </summary>
        private System.EventHandler refreshRequiredHandler = delegate { };

        /// <summary>
        /// Initialises a new instance of the <see cref="TileDisplayManager"/> class.
        /// </summary>
        /// <param name="shapeManager">The shape manager.</param>
        /// <param name="camera">The camera.</param>
        /// <exception cref="ActiveSessionRequiredException">There is no current session.</exception>
        public TileDisplayManager(ShapeManager shapeManager, ICamera camera)
        {
            // The session check comes before any subscription, so a throwing constructor leaves no
            // handlers attached.
            var session = SessionManager.Instance.ActiveSession;

            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // A missing key or non-integer text such as "abc" falls back to 100. A failed TryParse
            // has already written 0 to maxTiles, so the explicit reset is required.
            string envValue = ConfigurationManager.AppSettings["SPROUT_MAX_TILES"];
            if ((envValue == null) || !int.TryParse(envValue, out this.maxTiles))
            {
                this.maxTiles = 100;
            }

            this.serviceSettingsGovernor = SettingGovernor.Get<ServiceSettings>();
            this.serviceSettingsGovernor.EventAggregator.Subscribe(this);

            this.userSettingsGovernor = SettingGovernor.Get<UserSettings>();
            this.userSettingsGovernor.EventAggregator.Subscribe(this);

            this.Camera = camera;
            this.Camera.CameraChanged += this.OnCameraChanged;

            this.shapeManager = shapeManager;
            this.shapeManager.ShapesRefreshed += this.OnShapesRefreshed;
            this.shapeManager.ShapesLoaded += this.OnShapesLoaded;
            Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            this.refreshTimer = new Timer(this.OnRefreshTimerElapsed);
            this.tileProvider = new TileProvider();

            // With a project already active, the tile source refresh starts here and
            // initialLoadComplete is set. A later project activation then takes the Reload path
            // instead.
            if (session.ProjectManager.HasActiveProject)
            {
                this.activeProject = session.ProjectManager.ActiveProject;
                this.RefreshTileSourceAsync();
                this.initialLoadComplete = true;
            }

            session.EventAggregator.Subscribe(this);

            // Registration comes last, once every field and subscription is in place.
            Sprout.Core.Modularity.ServiceProvider.Current.RegisterExport<IGeoreferencedImageFactory>(this, null);
        }

        /// <summary>
        /// Raised when the copyright information needs to be refreshed.
        /// </summary>
        public event System.EventHandler CopyrightInfoRefreshRequired = delegate { };

        /// <summary>
        /// Gets or sets the camera.
        /// </summary>
        public ICamera Camera
        {
            get
            {
                return this.camera;
            }

            set
            {
                // Assigning the same camera returns early, so the handler is not attached a second
                // time.
                if (this.camera == value)
                {
                    return;
                }

                // Detaching from the previous camera stops its changes from driving this manager.
                if (this.camera != null)
                {
                    this.camera.CameraChanged -= this.OnCameraChanged;
                }

                this.camera = value;
                this.camera.CameraChanged += this.OnCameraChanged;
            }
        }

        private bool IsLayerVisible
        {
            get
            {
                if (this.activeProject == null)
                {
                    return false;
                }

                return this.activeProject.LayerProvider.IsLayerVisible("");
            }
        }

        private bool IsProviderAvailable
        {
            get
            {
                return this.tileSource != null;
            }
        }

        private bool IsServiceCopyrightInfoRequired
        {
            get
            {
                if (!this.IsLayerVisible || this.service == null || !this.service.IsActive)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(this.service.Copyright))
                {
                    return false;
                }

                if (this.activeProject == null)
                {
                    return false;
                }

                var project = this.activeProject.TransformationSetProvider;
                return project != null && project.Master != null;
            }
        }

        /// <summary>
        /// Stops loading tiles and releases the resources in use.
        /// </summary>
        public void Dispose()
        {
            // A repeated Dispose call does nothing, because disposed is only set once shutdown has
            // finished.
            if (this.disposed)
            {
                return;
            }

            // Closing the backlog and cancelling come before Join so a waiting loader can finish.
            // The token source is disposed only after Join, once the loader thread has stopped.
            this.tileBacklog.CompleteAdding();
            this.cancellationTokenSource.Cancel();

            var loaderThread = this.tileLoaderThread;
            if (loaderThread != null)
            {
                loaderThread.Join();
            }

            this.cancellationTokenSource.Dispose();
            this.tileSource = null;
            this.disposed = true;
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // This only marks that a reload is needed, either for a full reload or for a
            // visibility change of the matching layer. Nothing is cleared here, unlike the
            // ModelChanging handler.
            if (message.Reload || IsBackgroundImageLayerVisibilityModified(message))
            {
                this.reloadRequired = true;
            }
        }

        void IHandle<ModelChangingEventArgs>.Handle(ModelChangingEventArgs message)
        {
            // For a reload, queued and visible tiles are dropped before the model changes
            // underneath them.
            if (message.Reload)
            {
                this.ClearBacklog();
                this.ClearVisibleTiles();
            }
        }

        void IHandle<ModelClearedEventArgs>.Handle(ModelClearedEventArgs message)
        {
            // Resetting the flag drops any reload requested before the clear, and then both tile
            // collections are emptied.
            this.reloadRequired = false;
            this.ClearBacklog();
            this.ClearVisibleTiles();
        }

        void IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>.Listen(object sender, ISettingsChangedEventArgs<ServiceSettings> message)
        {
            this.RefreshTileSourceAsync();
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>.Listen(object sender, ISettingsChangedEventArgs<UserSettings> message)
        {
            // Only a change to ReliefEnabled refreshes the source. Any other user-setting change
            // is ignored.
            if (message.OldSettings.ReliefEnabled != message.NewSettings.ReliefEnabled)
            {
                this.RefreshTileSourceAsync();
            }
        }

        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            // The project is cleared before Reload, so IsLayerVisible reports false while
            // reloading.
            this.activeProject = null;
            this.Reload();
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            this.activeProject = message.Project;

            // After the first load, switching projects triggers a full reload. The first
            // activation instead refreshes the tile source and marks the initial load as done.
            if (this.initialLoadComplete)
            {
                this.Reload();
                return;
            }

            this.RefreshTileSourceAsync();
            this.initialLoadComplete = true;
        }

        private static bool IsBackgroundImageLayerVisibilityModified(object message)
        {
            // The message must be a PersistenceCatalogEventArgs, or derive from one, otherwise
            // this cast throws InvalidCastException.
            var args = (PersistenceCatalogEventArgs)message;
            List<DomainObjectDifference> differences;

            // No modified settings, or no entry under this key, means no relevant visibility
            // change.
            if (args.ModifiedSettings == null || !args.ModifiedSettings.TryGetValue("", out differences))
            {
                return false;
            }

            // Returns true at the first difference that matches both the layer name and the
            // property name, and false if none matches.
            foreach (var difference in differences)
            {
                // The old instance is preferred and the new one is used when the old one is not a
                // predefined layer, so both removed and added layers are checked.
                var layer = (object)difference.OldInstance as IPredefinedLayer ?? (object)difference.NewInstance as IPredefinedLayer;
                if (layer == null)
                {
                    continue;
                }

                if (!string.Equals("", layer.Name))
                {
                    continue;
                }

                if (string.Equals(difference.ModifiedProperty.Property.Name, ""))
                {
                    return true;
                }
            }

            return false;
        }

        private void ClearBacklog()
        {
            TileDefinition tile;
            // TryTake without a timeout returns false as soon as the queue is empty, so the loop
            // never blocks. Items added while it runs may also be removed.
            while (this.tileBacklog.TryTake(out tile))
            {
            }
        }
    }
}
