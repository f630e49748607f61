namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using Caliburn.Micro;
    using global::Alrinor.Sprout.Extensions;
    using global::Alrinor.Sprout.Geometry;
    using global::Alrinor.Sprout.Graphics.Xna.Contracts;
    using global::Alrinor.Sprout.Interactivity;
    using global::Alrinor.Sprout.Math;
    using global::Alrinor.Sprout.Windows.Components.Contracts;
    using SharpDX;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Represents a trackball.
    /// </summary>
    public partial class Trackball : IDisposable
    {
        /// <summary>
        /// Detaches from the event source.
        /// </summary>
        protected void DetachEventSource()
        {
            eventSource.MouseDown -= this.EventSourceMouseDown;
            eventSource.MouseUp -= this.EventSourceMouseUp;
            eventSource.MouseMove -= this.EventSourceMouseMove;
            eventSource.MouseWheel -= this.EventSourceMouseWheel;
            eventSource.SizeChanged -= this.EventSourceSizeChanged;
            eventSource.MouseLeave -= this.EventSourceMouseLeave;
            // The menu reference is cleared before DisableContextMenu, so a later
            // EnableContextMenu attaches nothing.
            this.rightMouseContextMenu = null;
            this.DisableContextMenu();
        }

        /// <summary>
        /// Gets the frustum based on the specified polygon.
        /// </summary>
        /// <param name="polygon">The polygon containing 2D normalized points.</param>
        /// <returns>
        /// A frustum.
        /// </returns>
        protected Frustum GetFrustum(IEnumerable<Vector2D> polygon)
        {
            // A click gives one point: its frustum runs through the clicked pixel (a frustum needs three corners).
            if (polygon.Count() == 1)
            {
                var p = polygon.First();
                polygon = new[] { p + new Vector2D(-0.5, -0.5), p + new Vector2D(0.5, -0.5), p + new Vector2D(0.5, 0.5), p + new Vector2D(-0.5, 0.5) };
            }

            var isVisible2D = this.Camera.IsVisible2D;
            var frustum = Frustum.CreateFromPolygon(polygon, (p, f) => this.GetSelectionRay(p.X, p.Y, f));
            // In the 2D view a near plane whose normal points along positive Z faces the wrong
            // way, so the corner order is reversed on both planes to flip the winding. A null
            // frustum is passed through unchanged.
            if (frustum != null && isVisible2D && frustum.Near.Normal.Z > 0)
            {
                frustum = new Frustum(Enumerable.Reverse(frustum.NearCorners).ToArray(), Enumerable.Reverse(frustum.FarCorners).ToArray());
            }

            return frustum;
        }

        /// <summary>
        /// Gets the selected items asynchronously.
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <returns>
        /// The task with the selected items.
        /// </returns>
        protected async Task<IEnumerable<SelectedItem>> GetSelectedItems(Frustum frustum)
        {
            // An active handler with a selection of its own (IInteractive) selects; otherwise the trackball's
            // selection closure takes what the frustum contains, around the look-at point in model space.
            var lookAt = this.Camera.LookAt;
            this.shapeManager.ReverseDrawTransformation(ref lookAt);
            return await ((this.ViewModeManager.ActiveHandler as IInteractive) ?? new SelectionClosure { trackball = this, lookAt = lookAt }).Selection(frustum, this.InvertSelection);
        }

        /// <summary>
        /// Transforms the specified point into normalized screen coordinates.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>
        /// The normalized point.
        /// </returns>
        protected Vector2 ToNormalizedScreenCoordinates(Vector2D point)
        {
            // Maps pixels to normalized device coordinates, with X running from -1 at the left
            // edge to 1 at the right and Y flipped so it is 1 at the top. With an 800 by 600
            // viewport, (400, 150) gives (0, 0.5). A zero width or height gives infinity or NaN,
            // because the division is done in double.
            return new Vector2((float)((point.X / this.viewport.Width * 2) - 1), (float)-((point.Y / this.viewport.Height * 2) - 1));
        }

        /// <summary>
        /// Updates the viewport of the associated camera.
        /// </summary>
        protected void UpdateViewport()
        {
            if (this.eventSource != null)
            {
                // The actual size is truncated to whole pixels. Before layout this is zero, which
                // the check below treats as not yet sized.
                this.viewport.Width = (int)eventSource.ActualWidth;
                this.viewport.Height = (int)eventSource.ActualHeight;
            }

            // A view size of zero means the camera has not been sized yet. On that first layout it
            // gets a projection and zooms to the extents. Later resizes only refresh the view
            // matrix and keep the current framing.
            if (this.Camera.Viewport.Width == 0 && this.Camera.Viewport.Height == 0)
            {
                this.Camera.Viewport = this.viewport;
                this.Camera.NotifyCameraChanged();
                this.Camera.ZoomAll(PaddingFactor);
                return;
            }

            this.Camera.Viewport = this.viewport;
            this.Camera.NotifyCameraChanged();
        }

        private static bool IsAltPressed()
        {
            return Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
        }

        private static bool IsCtrlPressed()
        {
            return Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
        }

        private static bool IsShiftPressed()
        {
            return Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
        }

        private void CloseLeftMouseContextMenu(object sender, EventArgs e)
        {
            this.CloseLeftMouseContextMenu();
        }

        private void DisableContextMenu()
        {
            RadContextMenu.SetContextMenu(eventSource, null);
        }

        private void EnableContextMenu()
        {
            RadContextMenu.SetContextMenu(eventSource, this.rightMouseContextMenu);
        }

        private void EventSourceMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (!this.IsInPolygonSelection)
            {
                // An open polygon selection keeps its current selection. Otherwise the selection
                // is cleared and Shift is passed to ClearSelection.
                this.ClearSelection(IsShiftPressed());
            }

            // All three positions start from the press point, so the first move measures its
            // rotate or pan delta from here and not from a stale point.
            this.previousMousePosition = this.mousePosition = this.mouseDownPosition = this.GetPosition(e);
            // Capture keeps move and up events coming to this element while the pointer is outside
            // it. The capture check in the move handler depends on this.
            Mouse.Capture(this.eventSource, CaptureMode.Element);
            this.eventSource.Cursor = this.ViewModeManager.ActiveHandler.Cursor;
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            // Ctrl chooses inverted selection only when a gesture starts. It is kept while a
            // polygon already has vertices, so one polygon uses one mode.
            if (!this.IsInPolygonSelection || this.SelectionPolygon == null || this.SelectionPolygon.Count == 0)
            {
                this.InvertSelection = IsCtrlPressed();
            }

            this.mouseDownPositionPoint = e.GetPosition(this.eventSource);
        }

        private void EventSourceMouseLeave(object sender, MouseEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            this.ViewModeManager.ActiveHandler.UpdatePreviewPickPosition(null, null, null);
        }

        /// <summary>
        /// Handles the <see cref="E:MouseMove" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="MouseEventArgs" /> instance containing the event data.
        /// </param>
        private void EventSourceMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            this.mousePosition = this.GetPosition(e);
            var pickRay = this.Camera.GetWorldRay(this.mousePosition, this.shapeManager);
            var handler = this.ViewModeManager.ActiveHandler;
            if (handler.HasDynamicCursor)
            {
                this.eventSource.Cursor = handler.GetCursor(pickRay);
            }

            if (this.IsInPolygonSelection)
            {
                if (this.SelectionPolygon != null)
                {
                    if (this.SelectionPolygon.Count > 0)
                    {
                        if (IsShiftPressed())
                        {
                            this.FirePolygonSelection(e.GetPosition(this.eventSource), false);
                        }
                    }
                }
            }
            else if (Mouse.Captured == this.eventSource)
            {
                // A right-button drag starts once, on the first qualifying move, and later moves
                // only update it. Dragging is skipped while a rotation is in progress.
                if (!this.isRotating && handler.HasCustomDragBehavior && e.RightButton == MouseButtonState.Pressed && handler.CanDrag(pickRay))
                {
                    if (this.isDragging)
                    {
                        handler.Drag(pickRay);
                    }
                    else
                    {
                        handler.BeginDrag(pickRay);
                        this.isDragging = true;
                    }
                }
                else if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // A rectangle selection continues once it has started even if Shift is
                    // released. It starts only when Shift is held and the press recorded a point.
                    // A zero-size rectangle is not fired.
                    if (this.mouseDownPositionPoint.HasValue && (this.isSelecting || IsShiftPressed()))
                    {
                        this.eventSource.Cursor = handler.Cursor;
                        this.isSelecting = true;
                        // The context menu is removed while selecting so that the release does not
                        // open it.
                        this.DisableContextMenu();
                        var end = e.GetPosition(this.eventSource);
                        if (this.mouseDownPositionPoint.Value != end)
                        {
                            var rectangle = new Rect(this.mouseDownPositionPoint.Value, end);
                            this.FireRectangularSelection(rectangle);
                        }
                    }
                    else if (handler.CanRotate
#if OTHER_DOMAIN_VERSION
                        && !this.Camera.Constraints.IsRotationLocked
#endif
                        )
                    {
                        this.eventSource.Cursor = this.IsLookAroundEnabled ? this.lookAroundCursor : this.rotationCursor;
                        this.Camera.Rotate(this.previousMousePosition, this.mousePosition);
                        this.Camera.NotifyCameraChanged();
                        this.isRotating = true;
                    }
                }
                else if (!this.isSelecting && e.MiddleButton == MouseButtonState.Pressed && handler.CanPan)
                {
                    this.eventSource.Cursor = this.panningCursor;
                    // The last argument is true only on the first pan step. It is false when the
                    // look-at point is fixed or Ctrl is held.
                    this.Camera.Pan(this.previousMousePosition, this.mousePosition, this.shapeManager, !this.isPanning && !this.IsLookAtPointFixed && !IsCtrlPressed());
                    this.Camera.NotifyCameraChanged();
                    this.isPanning = true;
                }
            }

            this.PublishPickPositionPreview();
            // The previous position is updated only after all branches, so each rotate or pan step
            // uses the movement since the last event.
            this.previousMousePosition = this.mousePosition;
        }

        private async void EventSourceMouseUp(object sender, MouseButtonEventArgs e)
        {
            // State is captured before any await, because the awaits below can let other input
            // change these fields.
            bool isClickSelection = this.IsClickSelection;
            bool isInPolygonSelection = this.IsInPolygonSelection;
            bool isMouseDownPositionAvailable = this.mouseDownPositionPoint.HasValue;
            Vector2D mouseDownPosition = this.mouseDownPosition;
            var pickRay = this.Camera.GetWorldRay(this.mousePosition, this.shapeManager);
            // A dimension operation that finishes consumes the release. Dragging and selection are
            // then still reset at the end.
            // The dimension and drag controllers and the 2D mouse-move option of this view mode manager generation
            // are in no part (127's GraphicalViewModeManager has none of them); without them the release goes
            // straight to the click selection below.
#if OTHER_DOMAIN_VERSION
            if (!this.ViewModeManager.DimensionController.Finish())
#endif
            {
#if OTHER_DOMAIN_VERSION
                var dragController = this.ViewModeManager.DragController;
                if (this.Camera.IsVisible2D)
                {
                    var mouseMoveOption = this.ViewModeManager.MouseMove2DOption;
                    if (mouseMoveOption == MouseMove2DOption.AbortDragging)
                    {
                        this.DisableDragging();
                    }
                    else if (mouseMoveOption == MouseMove2DOption.AbortProcessing)
                    {
                        this.DisableSelection();
                        // This returns without DisableDragging, so drag state is left as it is.
                        return;
                    }
                }

                // The second argument is true only for a press with no drag movement, which is
                // treated as a click. If the drag controller handles the release, the method
                // returns early and the reset at the end is skipped.
                if (dragController.OnMouseUp(pickRay, !dragController.HasDragged && isMouseDownPositionAvailable))
                {
                    dragController.UpdatePreviewPickPosition(pickRay, null, null);
                    this.PublishPickPositionPreview();
                    return;
                }
#endif

                if (e.ChangedButton == MouseButton.Left)
                {
                    if (isMouseDownPositionAvailable && !this.isPanning)
                    {
                        // Only a press and release at nearly the same point counts as a click. A
                        // polygon selection gets a degenerate closed polygon with repeated points
                        // at the click.
                        if (mouseDownPosition.AreClose(this.mousePosition))
                        {
                            if (isInPolygonSelection)
                            {
                                var polygon = new[] { mouseDownPosition, mouseDownPosition, this.mousePosition, this.mousePosition, mouseDownPosition };
                                this.FirePolygonSelection(polygon, false);
                            }
                            else
                            {
                                if (isClickSelection)
                                {
                                    // A single point builds a pick frustum through the clicked
                                    // pixel.
                                    var frustum = this.GetFrustum(new[] { mouseDownPosition });
                                    var selectedShapes = await this.GetSelectedItems(frustum);
                                    await this.SelectItems(selectedShapes);
                                    eventSource.Cursor = this.ViewModeManager.ActiveHandler?.GetCursor(this.Camera.GetWorldRay(this.mousePosition, this.shapeManager));
                                }
                            }
                        }
                    }
                }
            }

            this.DisableDragging();
            this.DisableSelection();
        }

        private void EventSourceMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (Keyboard.IsKeyDown(Key.I))
            {
                this.EventAggregator.Publish(new SetLightIntensityEventArgs(this.Camera.LightIntensity + 0.05f * e.Delta));
            }
            else if (Keyboard.IsKeyDown(Key.K))
            {
                var lightIntensities = this.Camera.LightIntensities;
                lightIntensities.X += 0.05f * e.Delta;
                this.Camera.LightIntensities = lightIntensities;
            }
            else if (Keyboard.IsKeyDown(Key.F))
            {
                var lightIntensities = this.Camera.LightIntensities;
                lightIntensities.Y += 0.05f * e.Delta;
                this.Camera.LightIntensities = lightIntensities;
            }
            else if (Keyboard.IsKeyDown(Key.B))
            {
                var lightIntensities = this.Camera.LightIntensities;
                lightIntensities.Z += 0.05f * e.Delta;
                this.Camera.LightIntensities = lightIntensities;
            }
            else if (Keyboard.IsKeyDown(Key.A))
            {
                var lightIntensities = this.Camera.LightIntensities;
                lightIntensities.W += 0.05f * e.Delta;
                this.Camera.LightIntensities = lightIntensities;
            }
            else
            {
                if (e.Delta > 0)
                {
                    // Zoom in stops when the field of view is nearly zero, which keeps it from
                    // collapsing. Zoom out is checked separately against CanZoom. A delta of zero
                    // passes both checks.
                    if ((this.Camera as Graphics.Xna.PerspectiveCamera)?.FieldOfView < 0.00005)
                    {
                        return;
                    }

                    if (!this.ViewModeManager.ActiveHandler.CanZoomIn)
                    {
                        return;
                    }
                }
                else if (e.Delta < 0)
                {
                    if (!this.ViewModeManager.ActiveHandler.CanZoomOut)
                    {
                        return;
                    }
                }

                // This returns early, so the view matrix update at the end runs only after a
                // lighting change.
                this.Camera.Zoom(this.GetPosition(e), e.Delta, this.shapeManager, !this.IsLookAtPointFixed && !IsCtrlPressed());
                return;
            }

            this.Camera.NotifyCameraChanged();
        }

        private void EventSourceSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.UpdateViewport();
        }

        private void FirePolygonSelection()
        {
            this.EventAggregator.Publish(new PolygonSelectionEventArgs(eventSource));
        }
    }
}
