/*
 * A trackball for a project's graphical view that turns keyboard, camera, selection and project
 * activation messages into actions on the camera, the view mode and the selection. The constructor
 * requires an active session, subscribes this instance to that session's project event aggregator
 * and to its own aggregator, and gets the document context manager. Activating a project attaches
 * the input source and sets the document context; deactivating detaches it and clears the context.
 * Releasing Shift ends a polygon selection: the polygon sets up the camera's point cloud
 * highlighting, the frustum yields the selected items, and those go to the selection manager.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System.Linq;
    using System.Windows;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Telemetry.Contracts;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using SharpDX;
    using Point = System.Windows.Point;
    public class ProjectTrackball : Trackball, IHandle<EnterPressedEventArgs>, IHandle<EscPressedEventArgs>,
        IHandle<ResetCameraEventArgs>, IHandle<ShiftKeyUpEventArgs>, IHandle<SelectionChangedEventArgs>,
        IHandle<LookAroundChangeRequestEventArgs>, IWeakEventListener<ProjectActivatedEventArgs>,
        IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        private readonly IDocumentContextManager documentContextManager;
        public ProjectTrackball(ICamera camera, FrameworkElement eventSource, ShapeManager shapeManager,
            ProjectGraphicalViewModeManager viewModeManager)
            : base(camera, eventSource, shapeManager, viewModeManager)
        {
            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
            {
                // The subscription below needs the session's project manager, so construction
                // fails here when no session is active.
                throw new ActiveSessionRequiredException();
            }

            session.ProjectManager.EventAggregator.Subscribe(this);
            // Resolved once here and used later to map an activated project to its document
            // context.
            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            EventAggregator.Subscribe(this);
        }

        void IHandle<EnterPressedEventArgs>.Handle(EnterPressedEventArgs message)
        {
            ViewModeManager.ActiveHandler.Confirm();
        }

        void IHandle<EscPressedEventArgs>.Handle(EscPressedEventArgs message)
        {
            // close context menu
            CloseLeftMouseContextMenu();

            // delete current selection
            ClearSelection(true);

            // Runs after the menu and selection are cleared, so Esc always returns to the default
            // view mode.
            ViewModeManager.SetDefaultMode();
        }

        void IHandle<ResetCameraEventArgs>.Handle(ResetCameraEventArgs message)
        {
            this.Camera.Reset();
            // Resets the camera first, then fits the whole scene, using the padding factor from
            // the base trackball.
            this.Camera.ZoomAll(PaddingFactor);
        }

        void IHandle<LookAroundChangeRequestEventArgs>.Handle(LookAroundChangeRequestEventArgs message)
        {
            this.IsLookAroundEnabled = message.IsActive;
        }

        void IHandle<SelectionChangedEventArgs>.Handle(SelectionChangedEventArgs message)
        {
            // The menu stays open only when a document context exists, the selection has a source
            // and that source targets this trackball; every other case closes it.
            var documentContext = this.DocumentContext;
            if (documentContext == null)
            {
                CloseLeftMouseContextMenu();
                return;
            }

            var self = documentContext.SelectionManager.SelectionSource;
            if (self == null)
            {
                CloseLeftMouseContextMenu();
                return;
            }

            if (this != self.Target)
            {
                CloseLeftMouseContextMenu();
                return;
            }
        }

        async void IHandle<ShiftKeyUpEventArgs>.Handle(ShiftKeyUpEventArgs message)
        {
            // A polygon needs at least three points; with two points the partial polygon is
            // discarded and nothing is selected.
            if (!this.IsInPolygonSelection || this.SelectionPolygon == null || this.SelectionPolygon.Count < 3)
            {
                if (this.SelectionPolygon != null)
                {
                    this.ClearSelection(false);
                }

                return;
            }

            var polygon = this.SelectionPolygon.Select(p => new Vector2D(p.X, p.Y)).ToList();
            var frustum = GetFrustum(polygon);
            if (frustum == null)
            {
                this.ClearSelection(false);
                return;
            }

            // The highlight polygon keeps at most the first 32 vertices, while the frustum is
            // built from all of them; a 40-point lasso highlights only its first 32 points.
            var vectorPolygon = polygon.Take(32).Select(this.ToNormalizedScreenCoordinates).ToArray();

            var highlightingLayer = ((ProjectPerspective)this.DocumentContext.Perspective).PredefinedLayers.Highlighting;
            var color = highlightingLayer.Style.StrokeColor;
            var info = this.Camera.PointCloudHighlighting;

            // Byte channels are scaled to 0 to 1, so 255 gives 1.0 and 128 gives about 0.502;
            // alpha is fixed at 0.3.
            info.Color = new Vector4(
                color.R / 255.0f,
                color.G / 255.0f,
                color.B / 255.0f,
                0.3f);

            // With InvertSelection set, points inside the polygon are excluded rather than
            // included.
            info.SelectionKind = this.InvertSelection ? SelectionKind.ExcludeRange : SelectionKind.IncludeRange;

            var viewProject = default(Matrix);
            this.Camera.GetScreenWorldViewProjectionMatrix(out viewProject);
            info.WorldViewProj = viewProject;

            // Axis-aligned bounds of the normalized polygon, stored next to the polygon itself.
            info.Min = new Vector2(vectorPolygon.Min(p => p.X), vectorPolygon.Min(p => p.Y));
            info.Max = new Vector2(vectorPolygon.Max(p => p.X), vectorPolygon.Max(p => p.Y));
            info.Polygon = vectorPolygon;

            var selectedItems = await this.GetSelectedItems(frustum);
            this.ClearSelection(false);
            this.UpdateViewport();
            // Read again after the await, because deactivating the project during the await sets
            // the context to null.
            var documentContext = this.DocumentContext;
            if (documentContext == null)
            {
                return;
            }

            documentContext.SelectionManager.Select(this, selectedItems);
        }

        void IWeakEventListener<ProjectActivatedEventArgs>.Listen(object sender, ProjectActivatedEventArgs message)
        {
            // Attaching is queued to the UI thread, while the document context is set at once, so
            // attaching may run after the assignment.
            Execute.BeginOnUIThread(this.AttachEventSource);
            this.DocumentContext = this.documentContextManager.GetProjectDocumentContext(message.Project);
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            Execute.BeginOnUIThread(this.DetachEventSource);
            this.DocumentContext = null;
        }
    }
}
