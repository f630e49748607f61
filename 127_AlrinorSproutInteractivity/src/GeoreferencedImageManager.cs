/*
 * Keeps the georeferenced images of the active project shown as textured tiles among the shapes
 * held by the shape manager, and keeps them in step with project activation, model edits and the
 * relief setting. Most events end in ReloadImages, which restarts a one-shot 200 ms timer. When
 * the timer fires, LoadImagesAsync cancels and waits for any running load, then starts a
 * background task. That task feeds each georeferenced image through UpdateShapes with a private
 * factory, which calls back into GetGeoreferencedImageShape to build the tile. The event handlers,
 * the timer thread and the load task all share the active project, the cancellation source, the
 * load task and the relief flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;

namespace Alrinor.Sprout.Interactivity
{
    public sealed class GeoreferencedImageManager : IWeakEventListener<ProjectDeactivatingEventArgs>,
        IWeakEventListener, IWeakEventListener<ProjectPostActivatedEventArgs>, IHandle<ModelChangedEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>, IDisposable
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Serializes LoadImagesAsync, so two timer callbacks cannot interleave their
        /// cancel-then-start sequences.
        /// </summary>
        private readonly object loadLock = new object();
        private readonly ShapeManager shapeManager;
        private readonly IStyledShapeFactory styledShapeFactory;
        /// <summary>
        /// Created with no due time, so it stays idle until ReloadImages arms it; it exists only to
        /// debounce bursts of reload requests.
        /// </summary>
        private readonly Timer timer;

        private readonly ISettingGovernor<UserSettings> userSettingsGovernor;
        private ProjectPerspective activeProject;
        /// <summary>
        /// Replaced after every cancellation, because a cancelled source stays cancelled; texture
        /// source lambdas read this field when they run, so they see the current source.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        private bool disposed;
        private Task loadTask;
        /// <summary>
        /// Recomputed at the start of each load and read while tiles are built.
        /// </summary>
        private bool reliefEnabled;
        /// <summary>
        /// Set by the shape manager's events; a project activation reloads only once shapes exist,
        /// because tile height is taken from their bounding box.
        /// </summary>
        private bool shapesLoaded;

        public GeoreferencedImageManager(ShapeManager shapeManager)
        {
            if (shapeManager == null)
            {
                throw new ArgumentNullException(nameof(shapeManager));
            }

            // Construction fails without an active session, because the session supplies both the
            // project and the event aggregator subscribed to below.
            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.shapeManager = shapeManager;
            this.shapeManager.ShapesCleared += OnShapesCleared;
            this.shapeManager.ShapesLoaded += OnShapesLoaded;

            Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            styledShapeFactory = new GeoreferencedImageStyledShapeFactory(this);

            // Picks up a project that is already active, so a later ShapesLoaded can reload
            // without waiting for an activation event.
            if (session.ProjectManager.HasActiveProject)
            {
                activeProject = (ProjectPerspective) session.ProjectManager.ActiveProject;
            }

            session.EventAggregator.Subscribe(this);

            userSettingsGovernor = SettingGovernor.Get<UserSettings>();
            userSettingsGovernor.EventAggregator.Subscribe(this);

            timer = new Timer(OnTimerElapsed);
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            // Cancels and waits for a running load before disposing the cancellation source it
            // uses.
            shapeManager.ShapesLoaded -= OnShapesLoaded;

            CancelExistingTasks();

            cancellationTokenSource.Dispose();

            disposed = true;
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Messages that touch no georeferenced image are ignored. Otherwise the removed and
            // modified georeferenced images are handed to the shape manager directly, and then a
            // full reload is scheduled.
            if (!message.ChangedEntitiesOfType<Image>().Any(Dom.ImageExtensions.IsGeoreferenced))
            {
                return;
            }

            // When a GeoreferencedImage have been removed we must handle that.
            var removedImages = message.RemovedEntitiesOfType<Image>().Where(Dom.ImageExtensions.IsGeoreferenced);

            // Modified GeoreferencedImages
            var modifiedImages = message.ModifiedEntitiesOfType<Image>().Where(Dom.ImageExtensions.IsGeoreferenced);

            var images = removedImages.Concat(modifiedImages).ToList();
            if (images.Count > 0)
            {
                shapeManager.UpdateShapes(null, null, images);
            }

            ReloadImages();
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>.Listen(object sender,
            ISettingsChangedEventArgs<UserSettings> message)
        {
            // Only a change of ReliefEnabled matters here, because relief decides whether a tile
            // grid is built for each image.
            if (message.OldSettings.ReliefEnabled != message.NewSettings.ReliefEnabled)
            {
                ReloadImages();
            }
        }

        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender,
            ProjectDeactivatingEventArgs message)
        {
            // Cancels and waits for the load first, so the running task stops before activeProject
            // becomes null.
            CancelExistingTasks();

            activeProject = null;
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender,
            ProjectPostActivatedEventArgs message)
        {
            activeProject = (ProjectPerspective) message.Project;
            // Activation before any shapes are loaded defers the reload; OnShapesLoaded schedules
            // it once shapes arrive.
            if (!shapesLoaded)
            {
                return;
            }

            ReloadImages();
        }

        private void CancelExistingTasks()
        {
            if (loadTask == null)
            {
                return;
            }

            // A running task is cancelled and waited on. The AggregateException that
            // ThrowIfCancellationRequested causes is swallowed, and a fresh source replaces the
            // cancelled one. A finished task is simply disposed.
            if (!loadTask.IsCompleted)
            {
                cancellationTokenSource.Cancel();
                try
                {
                    loadTask.Wait();
                }
                catch (AggregateException)
                {
                }

                cancellationTokenSource.Dispose();
                cancellationTokenSource = new CancellationTokenSource();

                Logger.Info("Existing tasks cancelled.");
            }

            loadTask.Dispose();
            loadTask = null;
        }

        private LayeredStyledShape GetGeoreferencedImageShape(IGeoreferencedImage image)
        {
            // activeProject must be non-null here, because it is read before the image is checked.
            var predefinedLayer = activeProject.PredefinedLayers.GeoreferencedImage;
            var transformation = image?.Transformation;

            if (transformation == null)
            {
                return null;
            }

            if (!transformation.CanTransformPixel())
            {
                return null;
            }

            // Calculate position
            var topLeft = (Point3) transformation.GetWorldSpaceCoordinates(new Point2(0, 0));
            // The corners are in pixel space; for a 4000x3000 image they are (0,0), (4000,0),
            // (4000,3000) and (0,3000).
            var topRight = (Point3) transformation.GetWorldSpaceCoordinates(new Point2(image.Width, 0));
            var bottomRight = (Point3) transformation.GetWorldSpaceCoordinates(new Point2(image.Width, image.Height));
            var bottomLeft = (Point3) transformation.GetWorldSpaceCoordinates(new Point2(0, image.Height));

            // Place the image slightly below the bounding box of the loaded shapes.
            var z = shapeManager.BoundingBox.Min.Z - 0.01 * shapeManager.BoundingBox.Extend.Z;

            topLeft.Z = z;
            topRight.Z = z;
            bottomLeft.Z = z;
            bottomRight.Z = z;

            topLeft.Dimension = bottomRight.Dimension = bottomLeft.Dimension = topRight.Dimension = DimensionKind.XYZ;

            var imageTile = new ImageTile(topLeft, bottomLeft, bottomRight, topRight, DimensionKind.XYZ);

            // An undefined or local grid reference system needs no transformation
            var crs = transformation.CRS;
            // Tiles in a real coordinate system are transformed into the project's system, and a
            // failed transform yields no shape.
            if (!crs.IsUndefined() && !crs.IsLocalGrid())
            {
                if (!imageTile.Transform(new ShapeTransform(image.DataSource(), crs, activeProject.TransformationSetProvider)))
                {
                    return null;
                }
            }

            // A relief grid is built only when relief is on and the image has no MVS processing
            // result.
            if (reliefEnabled && image.MvsProcessingResult == null)
            {
                TileDisplayManager.CreateImageTileGrid(activeProject, imageTile);
            }

            imageTile.Texture.Id = image.Id();

            // Runs later, when the texture is needed. It returns null if a newer load has
            // cancelled this one or the project has gone, so stale tiles never read the catalog.
            imageTile.Texture.Source = () =>
            {
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    return null;
                }

                if (activeProject == null || activeProject.IsDisposed)
                {
                    return null;
                }

                return GetImageBytes(activeProject.Catalog, image);
            };

            // Maps a world point back to pixels and normalizes it; pixel (2000,1500) of a
            // 4000x3000 image becomes (0.5,0.5).
            imageTile.Texture.TextureTransform = (p) =>
            {
                var t = (Point2) transformation.GetImageSpaceCoordinates(p);

                return new Vector2D(t.GetX() / image.Width, t.GetY() / image.Height);
            };

            return new LayeredStyledShape(ObjectReference.Create(image.Entity()),
                imageTile,
                new ShapeStyle {ShadingColor = Color.Transparent, StrokeColor = Color.Transparent},
                predefinedLayer);
        }

        private void LoadImages(CancellationToken token)
        {
            if (activeProject == null)
            {
                return;
            }

            // Relief also needs a master transformation set, not just the user setting.
            reliefEnabled = userSettingsGovernor.Current.ReliefEnabled &&
                            activeProject.TransformationSetProvider.Master != null;

            token.ThrowIfCancellationRequested();

            // Each image gets its own UpdateShapes call, with a token check before each, so a
            // cancellation stops the load between images.
            foreach (var image in activeProject.QueryCache.GeoreferencedImages)
            {
                token.ThrowIfCancellationRequested();
                shapeManager.UpdateShapes(styledShapeFactory, null, new IEntity[] {image.Entity()}, null);
            }
        }

        private void LoadImagesAsync()
        {
            // Only one at a time please
            var lockTaken = false;
            var locked = loadLock;
            try
            {
                // The ref overload sets lockTaken only once the lock is held, so the finally block
                // releases it only when it was actually acquired.
                Monitor.Enter(locked, ref lockTaken);

                CancelExistingTasks();

                Logger.Info("Task started");

                // The token passed to StartNew is read now, while the lambda reads the field when
                // it runs.
                loadTask = Task.Factory.StartNew(() => LoadImages(cancellationTokenSource.Token),
                    cancellationTokenSource.Token);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(locked);
                }
            }
        }

        private void OnShapesCleared(object sender, ShapesClearedEventArgs e)
        {
            shapesLoaded = false;
        }

        private void OnShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            shapesLoaded = true;

            // With no project there is nothing to load; the activation handler schedules the
            // reload later.
            if (activeProject == null)
            {
                return;
            }

            ReloadImages();
        }

        private void OnTimerElapsed(object state)
        {
            LoadImagesAsync();
        }

        private void ReloadImages()
        {
            // The due time is 200 ms and a period of -1 means no repeat. Each call pushes the
            // firing back, so a burst of events yields one load.
            timer.Change(200, -1);
        }

        internal static byte[] GetImageBytes(IPersistenceCatalog catalog, IImage image)
        {
            byte[] imageBytes = null;
            using (var operationUnit = catalog.BeginRead())
            {
                // The result of TryGetImage is not checked; a null byte array is what signals that
                // no image was read.
                image.TryGetImage(operationUnit, out imageBytes);
            }

            if (imageBytes == null)
            {
                return null;
            }

            // Images that fit the device's maximum texture size are returned unchanged; larger
            // ones, such as 10000x5000 against a limit of 8192, are size-limited and re-encoded as
            // PNG.
            var currentMaximumTextureSize = CurrentGraphicsDeviceInfo.MaximumTextureSize;
            if (image.Width <= currentMaximumTextureSize &&
                image.Height <= currentMaximumTextureSize)
            {
                return imageBytes;
            }

            using (var stream = new MemoryStream(imageBytes))
            {
                var result = ImageUtils.GetSizeLimitedImageBytes(stream, (image.Width, image.Height),
                    currentMaximumTextureSize, new PngBitmapEncoder());
                return result;
            }
        }

        /// <summary>
        /// Adapts the manager to the shape manager's factory contract; it is the only factory used
        /// when loading images.
        /// </summary>
        private sealed class GeoreferencedImageStyledShapeFactory : IStyledShapeFactory
        {
            private readonly object georeferencedImageManager;

            public GeoreferencedImageStyledShapeFactory(GeoreferencedImageManager georeferencedImageManager)
            {
                this.georeferencedImageManager = georeferencedImageManager;
            }

            public IList<LayeredStyledShape> GetLayeredStyledShapes(Identifyable entity)
            {
                // Entities that are not georeferenced images yield an empty list, so they add no
                // shapes.
                if (!(entity is IGeoreferencedImage image) || !image.IsGeoreferenced())
                {
                    return new List<LayeredStyledShape>();
                }

                return new List<LayeredStyledShape>
                {
                    ((GeoreferencedImageManager) georeferencedImageManager).GetGeoreferencedImageShape(image)
                };
            }

            /// <summary>
            /// Nothing to reset, because the factory keeps no state of its own.
            /// </summary>
            public void Reset()
            {
            }
        }
    }
}
