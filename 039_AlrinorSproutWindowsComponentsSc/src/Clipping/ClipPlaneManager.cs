using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    /// <summary>
    /// Utility class for managing clipping planes
    /// </summary>
    public sealed class ClipPlaneManager : IClipPlaneManager,
        IHandle<CameraChangedEventArgs>,
        IHandle<ModelChangedEventArgs>,
        IHandle<ProjectPostActivatedEventArgs>,
        IHandle<ProjectDeactivatingEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<ClipConstraintSettings>>,
        IDisposable
    {
        #region Variables

        /// <summary>
        /// All active <see cref="ClipConstraintViewModel"/>s
        /// </summary>
        private readonly List<ClipConstraintViewModel> activeClips;

        /// <summary>
        /// The <see cref="IDocumentContextManager"/> to use for accessing <see cref="IDocumentContext"/>s
        /// </summary>
        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// The event aggregator instance.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// A lazy computed bounding box of the point clouds in the project
        /// </summary>
        private Lazy<AxisAlignedBox> clippedPointCloudBoundingBox;

        /// <summary>
        /// Document context to determine the scan visibility
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        /// Contains shapes being previewed by the user       
        /// </summary>
        private ICollection<LayeredStyledShape> previewShapes;

        /// <summary>
        /// Clip planes of the enabled clip constraints stored in the project settings
        /// </summary>
        private List<Plane3> storedClipPlanes;

        #endregion

        #region Properties

        /// <summary>
        /// Planes that represent the currently displayed clip configuration
        /// </summary>
        public ICollection<Plane3> ActivePreviewPlanes { get; set; }

        /// <summary>
        /// Active camera to which clipping planes are assigned
        /// </summary>
        public ICamera Camera { get; private set; }

        /// <summary>
        /// Gets the clipped bounding box of all <see cref="PointCloud"/>s accoring to scan visibility
        /// </summary>
        public AxisAlignedBox ClippedPointCloudsBoundingBox
        {
            // The first read after a reset runs the full grid clip over all visible scans.
            get { return clippedPointCloudBoundingBox.Value; }
        }

        /// <summary>
        /// Gets the shape manager
        /// </summary>
        public ShapeManager ShapeManager { get; }

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipPlaneManager"/> class.
        /// </summary>
        /// <param name="shapeManager">The shape manager</param>
        /// <param name="camera">The camera</param>        
        public ClipPlaneManager(ShapeManager shapeManager, ICamera camera)
        {
            activeClips = new List<ClipConstraintViewModel>();
            previewShapes = new List<LayeredStyledShape>();

            var session = SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException();

            ShapeManager = shapeManager;
            ShapeManager.ShapesLoaded += OnShapesLoaded;

            Camera = camera;

            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            eventAggregator.Subscribe(this);

            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

            ResetClippedPointCloudBoundingBox();

            // With no active project the manager waits for ProjectPostActivated to attach a
            // document context.
            var project = (ProjectPerspective)session.ProjectManager.ActiveProject;

            // Use case: the application was opened with a *.piranesi project
            if (project != null)
            {
                documentContext = documentContextManager.GetProjectDocumentContext(project);
                // Subscribing to the settings aggregator means changes to saved clip constraints
                // arrive through Listen.
                documentContext.ClipConstraintSettings.EventAggregator.Subscribe(this);

                if (storedClipPlanes == null)
                {
                    RefreshStoredClipPlanes();
                    UpdatePlanes();
                }
            }
        }

        #endregion

        #region Interfaces

        /// <summary>
        /// Clears all active clips.
        /// </summary>
        public void ClearClips()
        {
            activeClips.Clear();
            UpdatePlanes();
        }

        /// <summary>
        /// Clears all visible preview shapes
        /// </summary>
        public void ClearPreviewShapes()
        {
            previewShapes.Clear();
            UpdatePlanes();
        }

        public void Dispose()
        {
            // This undoes the subscriptions made in the constructor and on activation.
            ShapeManager.ShapesLoaded -= OnShapesLoaded;
            eventAggregator.Unsubscribe(this);

            if (documentContext != null)
            {
                documentContext.ClipConstraintSettings.EventAggregator.Unsubscribe(this);
            }
        }

        public IEnumerable<Plane3> GetActivePlanes()
        {
            // This returns only the planes from project settings, not user or preview planes. It
            // may be null while no project is active.
            return storedClipPlanes;
        }

        /// <summary>
        /// Clips the given bounding box against the enabled clipping configurations.
        /// </summary>
        /// <param name="shape">The shape which is clipped.</param>
        public AxisAlignedBox GetClippedBoundingBox(IShape shape)
        {
            var box = shape.GetBoundingBox();

            // Only point clouds are clipped, and only when stored planes exist. The grid test in
            // the overload reads storedClipPlanes without a null check, so this guard must stay in
            // front of it.
            return (shape is PointCloud) && storedClipPlanes != null && storedClipPlanes.Any()
                ? GetClippedBoundingBox(box)
                : box;
        }

        /// <summary>
        /// Sets the active preview shapes.
        /// </summary>
        /// <param name="shapes">The shapes.</param>
        public void SetPreviewShapes(ICollection<LayeredStyledShape> shapes)
        {
            // A null collection is rejected so that UpdatePlanes can enumerate previewShapes
            // without a check.
            previewShapes = shapes ?? throw new ArgumentNullException(nameof(shapes));
            UpdatePlanes();
        }

        /// <summary>
        /// Updates the active clip configurations with the given <see cref="ClipConstraintViewModel"/>s.
        /// </summary>
        /// <param name="constraints">The active configuration set.</param>
        public void UpdateClips(IEnumerable<ClipConstraintViewModel> constraints)
        {
            // The given set replaces the earlier clips rather than adding to them.
            activeClips.Clear();
            activeClips.AddRange(constraints);

            UpdatePlanes();
        }

        void IHandle<CameraChangedEventArgs>.Handle(CameraChangedEventArgs message)
        {
            // The same camera is ignored to avoid pushing the planes again. A new camera gets the
            // current planes straight away.
            if (Camera == message.Camera)
            {
                return;
            }

            Camera = message.Camera;
            UpdatePlanes();
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // A reload re-reads the saved settings, which also resets the box. For other changes
            // only scan edits matter, and they only make the cached box stale.
            if (message.Reload)
            {
                RefreshStoredClipPlanes();
                UpdatePlanes();
            }
            else if(message.AnyModifiedEntityOfType<Scan>())
            {
                ResetClippedPointCloudBoundingBox();
            }
        }

        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            if (documentContext != null)
            {
                documentContext.ClipConstraintSettings.EventAggregator.Unsubscribe(this);
            }

            // Clearing storedClipPlanes lets the next activation see null and load the new
            // project's planes.
            documentContext = null;
            storedClipPlanes = null;
        }

        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            documentContext = documentContextManager.GetProjectDocumentContext(message.Project);
            documentContext.ClipConstraintSettings.EventAggregator.Subscribe(this);

            // A null check means the planes are loaded only once per activation, which avoids
            // repeating the work the constructor already did.
            if (storedClipPlanes == null)
            {
                RefreshStoredClipPlanes();
                UpdatePlanes();
            }
        }

        void IWeakEventListener<ISettingsChangedEventArgs<ClipConstraintSettings>>.Listen(object sender, ISettingsChangedEventArgs<ClipConstraintSettings> message)
        {
            RefreshStoredClipPlanes();
            UpdatePlanes();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Computes the clipped bounding box for all loaded point clouds
        /// </summary>
        /// <returns>Bounding box of <see cref="PointCloud"/>s</returns>
        private AxisAlignedBox ComputeClippedPointCloudBoundingBox()
        {
            // NOTE: GetClippedBoundingBox is required to be executed at the end
            // otherwise all box corners lie outside of clipped region

            var bb = AxisAlignedBox.UndefinedBox;

            // Compute bounding box of all point clouds (clipped)
            IEnumerable<Scan> allPointClouds = documentContext.QueryCache.Scans.Where(IsEntityVisible);
            {
                // Only scans whose visibility state is Visible contribute. With no visible scans
                // the box stays undefined and is passed to the clipping step as it is.
                foreach (Scan pointCloud in allPointClouds)
                {
                    pointCloud.Shape.ExtendBoundingBox(ref bb);
                }
            }

            // Clipping is applied once to the merged box of all visible scans, not to each scan in
            // turn.
            return GetClippedBoundingBox(bb);
        }

        /// <summary>
        /// Computes the new planes and informs the camera about them.
        /// </summary>
        private void UpdatePlanes()
        {
            // Only clips that are created and have an adapter give planes or outlines. Filtering
            // once here keeps plane collection and shape computation in step with each other.
            List<ClipConstraintViewModel> visibleClips = activeClips.Where(c => c.IsCreated && c.ClipConstraintAdapter != null).ToList();

            // Get all active clip planes from the active VMs
            Plane3[] planes = visibleClips
                .SelectMany(c => c.ClipConstraintAdapter.GetPlanes())
                .Concat(storedClipPlanes ?? Enumerable.Empty<Plane3>())
                .Concat(ActivePreviewPlanes ?? Enumerable.Empty<Plane3>())
                .ToArray();

            foreach (ClipConstraintViewModel clipViewModel in visibleClips)
            {
                clipViewModel.ComputeShapes(Camera, ShapeManager);
            }

            // If in ortho mode, we need to display the controls after activation
            if (ProjectGraphicalViewModeManager.Instance.ActiveMode == GraphicalViewMode.TwoDimensional)
            {
                ShapeManager.ClearTemporaryShapes();

                var aggregatedShapes = visibleClips
                    .Where(c => c.DisplayShapes != null)
                    .SelectMany(c => c.DisplayShapes)
                    .WhereNotNull()
                    .ToList();

                aggregatedShapes.AddRange(previewShapes.WhereNotNull());

                ShapeManager.ShowTemporaryShapes(aggregatedShapes);
            }

            // Transform plane into object space
            for (var i = 0; i < planes.Length; i++)
            {
                ShapeManager.DrawTransformation.Apply(ref planes[i]);
            }

            // The whole array is replaced and then the camera is told, so the new planes take
            // effect on the next redraw.
            Camera.ClipPlanes = planes;
            Camera.NotifyCameraChanged();
        }

        /// <summary>
        /// Triggered if the shapes have been loaded.
        /// </summary>
        /// <param name="s">The ShapeManager.</param>
        /// <param name="e">Reason for the ShapesLoaded event.</param>
        private void OnShapesLoaded(object s, ShapesLoadedEventArgs e)
        {
            UpdateCameraClipPlanes();
        }

        /// <summary>
        /// Computes the clipped bounding box for a given arbitary bounding box
        /// </summary>
        /// <returns>Bounding box</returns>
        private AxisAlignedBox GetClippedBoundingBox(AxisAlignedBox boundingBox)
        {
            var bb = AxisAlignedBox.UndefinedBox;

            // The source box is sampled as a 100x100x100 grid, with samples 0 and 99 on its faces:
            // dividing by 99 makes x = 99 land on Max. Example: an extent of 9.9 along X gives
            // steps of 0.1, so samples run from Min.X to Min.X + 9.9.
            Vector3D ds = boundingBox.Extend / 99d;

            for (var x = 0; x < 100; x++)
            {
                for (var y = 0; y < 100; y++)
                {
                    for (var z = 0; z < 100; z++)
                    {
                        // The cost is a million samples, each tested against every stored plane,
                        // so callers should reuse the result rather than recompute it.
                        var v = boundingBox.Min + new Vector3D(x * ds.X, y * ds.Y, z * ds.Z);

                        // Check against all clip planes
                        if (storedClipPlanes.All(c => c.Dot(new Vector4D(v, 1.0)) >= 0.0))
                        {
                            bb.Merge(ref v);
                        }
                    }
                }
            }

            // If no points were inside the bounding box - return the original non-clipped bounding box
            return bb.IsUndefined
                ? boundingBox
                : bb;
        }

        /// <summary>
        /// Refreshes the stored clip planes.
        /// </summary>
        private void RefreshStoredClipPlanes()
        {
            // Without a project the stored planes are kept as they are, and the cached box is left
            // alone.
            if (documentContext == null)
            {
                return;
            }

            // Only enabled saved constraints count. Each is turned into an adapter and expanded to
            // its planes, and the cached box is then reset because its inputs changed.
            storedClipPlanes = documentContext.ClipConstraintSettings.Current.ClipConstraints
                .Where(c => c.IsEnabled)
                .Select(ClipConstraintAdapter.FromClipConstraint)
                .SelectMany(a => a.GetPlanes())
                .ToList();

            ResetClippedPointCloudBoundingBox();
        }

        /// <summary>
        /// Sets the clipped BB to null so that it is recalculated.
        /// </summary>
        private void ResetClippedPointCloudBoundingBox()
        {
            // A new Lazy replaces the old one, so the costly grid clip runs only on the next read
            // of ClippedPointCloudsBoundingBox. That read needs documentContext to be set, because
            // the compute step uses its query cache.
            clippedPointCloudBoundingBox = new Lazy<AxisAlignedBox>(ComputeClippedPointCloudBoundingBox);
        }

        /// <summary>
        /// Sets the stored clip planes
        /// </summary>
        /// <param name="clipPlanes">The clip planes.</param>
        private void SetActivePlanes(IEnumerable<Plane3> clipPlanes)
        {
            storedClipPlanes = clipPlanes.ToList();
        }

        /// <summary>
        /// Updates the camera clip planes.
        /// </summary>
        private void UpdateCameraClipPlanes()
        {
            // This repeats the plane collection and transform of UpdatePlanes, but without
            // computing shapes or touching the temporary outlines, for use after shapes have
            // loaded.
            List<ClipConstraintViewModel> visibleClips = activeClips.Where(c => c.IsCreated && c.ClipConstraintAdapter != null).ToList();

            Plane3[] planes = visibleClips
                .SelectMany(c => c.ClipConstraintAdapter.GetPlanes())
                .Concat(storedClipPlanes ?? Enumerable.Empty<Plane3>())
                .Concat(ActivePreviewPlanes ?? Enumerable.Empty<Plane3>())
                .ToArray();

            // These planes are in global world space coordinates, so we have to transform
            // them, to be in object/gizmo space.
            for (var i = 0; i < planes.Length; i++)
            {
                ShapeManager.DrawTransformation.Apply(ref planes[i]);
            }

            Camera.ClipPlanes = planes;
            Camera.NotifyCameraChanged();
        }

        /// <summary>
        /// Determines whether the specified scan is visible.
        /// </summary>
        /// <param name="scan">The scan.</param>
        /// <returns><c>true</c> if the scan is visible; otherwise <c>false</c>.</returns>
        private bool IsEntityVisible(Scan scan)
        {
            return ShapeManager.IsEntityVisible(scan) == EntityVisibilityState.Visible;
        }

        #endregion
    }
}
