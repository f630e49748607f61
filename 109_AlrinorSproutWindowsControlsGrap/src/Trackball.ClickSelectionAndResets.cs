// This part's own Trackball members that Trackball.cs/.MouseEvents call and no file holds: the selection-ray ends (built on
// Trackball.ClosuresAndHelpers's UnprojectClosure), the drag/selection resets of a mouse release, the pick-position preview, the
// click selection and the polygon publication of a click.
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using global::Alrinor.Sprout.Geometry;
    using global::Alrinor.Sprout.Graphics.Xna.Contracts;
    using global::Alrinor.Sprout.Interactivity;
    using global::Alrinor.Sprout.Math;
    using global::Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// A view mode handler that selects the items inside a frustum (the trackball's rectangle, polygon and click selection).
    /// </summary>
    public interface IInteractive
    {
        Task<IEnumerable<SelectedItem>> Selection(Frustum frustum, bool invertSelection);
    }

    public partial class Trackball
    {
        /// <summary>
        /// One end of the selection ray through the screen point (x, y): the near end when <paramref name="near"/> is true.
        /// </summary>
        internal Vector3D GetSelectionRay(double x, double y, bool near)
        {
            return new UnprojectClosure { isVisible2D = this.Camera.IsVisible2D, trackball = this }.GetRayPoint(new Vector2D(x, y), near);
        }

        /// <summary>
        /// Ends a running drag, rotation or pan and releases the mouse.
        /// </summary>
        private void DisableDragging()
        {
            if (this.isDragging)
            {
                this.ViewModeManager.ActiveHandler?.EndDrag();
                this.isDragging = false;
            }

            this.isRotating = false;
            this.isPanning = false;
            if (this.eventSource != null && Mouse.Captured == this.eventSource)
            {
                Mouse.Capture(this.eventSource, CaptureMode.None);
            }

            if (this.eventSource != null && this.ViewModeManager.ActiveHandler != null)
            {
                this.eventSource.Cursor = this.ViewModeManager.ActiveHandler.Cursor;
            }
        }

        /// <summary>
        /// Ends a rectangle selection: the pressed point is forgotten and the context menu comes back.
        /// </summary>
        private void DisableSelection()
        {
            if (this.isSelecting)
            {
                this.isSelecting = false;
                this.FireRectangularSelection();
            }

            this.mouseDownPositionPoint = null;
            this.EnableContextMenu();
        }

        /// <summary>
        /// Tells the active handler what lies under the mouse, when it shows a pick preview.
        /// </summary>
        private void PublishPickPositionPreview()
        {
            var handler = this.ViewModeManager.ActiveHandler;
            if (handler == null || !handler.NeedsPickPreview)
            {
                return;
            }

            var ray = this.Camera.GetWorldRay(this.mousePosition, this.shapeManager);
            var position = this.Camera.GetWorldPosition(this.mousePosition, this.shapeManager);
            ICollection<IIntersectionResult> intersections = null;
            if (handler.NeedsIntersectionPickPreview)
            {
                var screenRay = this.Camera.GetRay(this.mousePosition, handler.SelectionTolerance, out var tolerance);
                intersections = this.shapeManager.GetIntersectedEntities(screenRay, new SelectionOptions { Tolerance = tolerance }).ToList();
            }

            handler.UpdatePreviewPickPosition(position, ray, intersections);
        }

        /// <summary>
        /// Hands the selected items to the document's selection.
        /// </summary>
        private Task SelectItems(IEnumerable<SelectedItem> selectedItems)
        {
            if (selectedItems != null)
            {
                this.DocumentContext?.SelectionManager.Select(this, selectedItems.ToList());
            }

            return Task.FromResult(0);
        }

        /// <summary>
        /// A click with the left button: the items under the pressed point are picked by the active handler (the first
        /// it accepts), or selected when the handler picks nothing.
        /// </summary>
        private void HandleSimpleSelection(MouseButtonEventArgs args)
        {
            var position = this.GetPosition(args);
            var handler = this.ViewModeManager.ActiveHandler;
            if (handler == null)
            {
                return;
            }

            var screenRay = this.Camera.GetRay(position, handler.SelectionTolerance, out var tolerance);
            var ray = this.Camera.GetWorldRay(position, this.shapeManager);
            var worldPosition = this.Camera.GetWorldPosition(position, this.shapeManager);
            var intersections = this.shapeManager.GetIntersectedEntities(screenRay, new SelectionOptions { Tolerance = tolerance })
                .Where(handler.CanPickItem).ToList();
            if (intersections.Count == 0)
            {
                return;
            }

            var mousePoint = args.GetPosition(this.eventSource);
            this.PickItems(intersections, this.eventSource.PointToScreen(mousePoint), false, ray, worldPosition);
        }

        /// <summary>
        /// Publishes the points of a polygon one after another; the first starts a new polygon unless
        /// <paramref name="append"/> is set.
        /// </summary>
        private void FirePolygonSelection(IEnumerable<Vector2D> polygon, bool append)
        {
            foreach (var point in polygon)
            {
                this.FirePolygonSelection(new Point(point.X, point.Y), append);
                append = true;
            }
        }
    }
}
