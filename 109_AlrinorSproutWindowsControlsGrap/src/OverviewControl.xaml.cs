/*
 * Shows a small orthographic overview of the scene and a marker for the region the main camera
 * currently shows, and lets the user move that region by dragging the marker or resizing it by its
 * edges. Scene-loaded and camera-changed messages from the event aggregator pick the main camera,
 * subscribe to its CameraChanged event and reset the overview camera from it. RefreshCamera places
 * the overview camera between a fit-all view and the main camera's target according to zoomFactor,
 * then projects the main viewport's corners into the overview to place ClippingMarker. A drop or
 * the end of an edge resize turns the marker's centre into a world point, and
 * MouseCameraToCanvasPos pans the main camera to it, which raises CameraChanged and redraws the
 * marker.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls.DragDrop;
using Point = System.Windows.Point;
using Vector = System.Windows.Vector;
using Vector3 = SharpDX.Vector3;
using Viewport = SharpDX.Viewport;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Interaction logic for OverviewControl.xaml
    /// </summary>
    public partial class OverviewControl : UserControl, IHandle<SceneLoadedEventArgs>, IHandle<CameraChangedEventArgs>
    {
        private readonly IEventAggregator eventAggregator;
        private bool disposed;
        /// <summary>
        /// Edges of ClippingMarker under the pointer, found while hovering and read while resizing;
        /// a corner is two flags, for example Top|Left.
        /// </summary>
        private Side dragSides;
        /// <summary>
        /// True while the pointer is within 5 pixels of a marker edge; a left press then starts a
        /// resize.
        /// </summary>
        private bool isResizeIndicatorVisible;
        /// <summary>
        /// True from a left press on an edge until the left button is released; it also makes drag
        /// queries fail, so a resize and a drag never run together.
        /// </summary>
        private bool isResizing;
        private ICamera mainCamera;
        /// <summary>
        /// Viewport of the main view; its width and height give the bottom-right corner that
        /// RefreshCamera unprojects.
        /// </summary>
        private Viewport mainViewport;
        private ICamera overviewCamera;
        /// <summary>
        /// Point on the hovered edge (or corner) of the marker, so the pointer offset during a
        /// resize is measured from that edge rather than from the press point.
        /// </summary>
        private Point resizeStartPos;
        private Viewport viewport;
        /// <summary>
        /// Current zoom slider value: 0 keeps the fit-all overview, and larger values move the
        /// overview toward the main camera's target.
        /// </summary>
        private float zoomFactor;

        public OverviewControl()
        {
            InitializeComponent();

            // Services and drag/drop handlers are set up only at run time; in the designer the
            // control just builds its layout.
            if (!Caliburn.Micro.Execute.InDesignMode)
            {
                eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
                eventAggregator.Subscribe(this);

                ClippingMarker.BorderThickness = new Thickness(3);

                RadDragAndDropManager.AddDragQueryHandler(this, OnDragQuery);
                RadDragAndDropManager.AddDropQueryHandler(this, OnDropQuery);
                RadDragAndDropManager.AddDropInfoHandler(this, OnDropInfo);
            }

            // Before layout the container's ActualWidth and ActualHeight are usually 0, so this
            // starts as an empty viewport; RefreshViewport fills in the real size later.
            viewport = new Viewport(0, 0, (int) Container.ActualWidth, (int) Container.ActualHeight);
        }

        public Viewport MainViewport
        {
            get => mainViewport;
            // Setting the main viewport re-places the marker at once, because RefreshCamera reads
            // this value for the corner projection.
            set
            {
                mainViewport = value;
                RefreshCamera();
            }
        }

        public ICamera OverviewCamera
        {
            get => overviewCamera;
            // RefreshViewport pushes the container size into the new camera and then runs
            // RefreshCamera.
            set
            {
                overviewCamera = value;
                RefreshViewport();
            }
        }

        public Alrinor.Sprout.Windows.Controls.Xna.DxRenderTarget RenderTarget
        {
            get
            {
                // The render target cannot be used once the control is disposed.
                ThrowIfDisposed();
                return ViewControl;
            }
        }

        /// <summary>
        /// Calling this more than once does nothing. It unhooks CameraChanged so the main camera's
        /// event no longer holds this control or calls RefreshCamera on it.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            if (mainCamera != null)
            {
                mainCamera.CameraChanged -= MainCameraChanged;
            }

            ViewControl.Dispose();

            eventAggregator.Unsubscribe(this);

            disposed = true;
        }

        void IHandle<CameraChangedEventArgs>.Handle(CameraChangedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // The handler is moved only when the camera instance changes, so one camera never gets
            // this handler twice. Unlike the main camera, the overview camera is reset on every
            // message.
            if (mainCamera != message.Camera)
            {
                if (mainCamera != null)
                {
                    mainCamera.CameraChanged -= MainCameraChanged;
                }

                mainCamera = message.Camera;
                mainCamera.CameraChanged += MainCameraChanged;
            }

            ResetCamera();
        }

        void IHandle<SceneLoadedEventArgs>.Handle(SceneLoadedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // Same camera swap and reset as the camera-changed handler, run when a new scene
            // brings its camera.
            if (mainCamera != message.Camera)
            {
                if (mainCamera != null)
                {
                    mainCamera.CameraChanged -= MainCameraChanged;
                }

                mainCamera = message.Camera;
                mainCamera.CameraChanged += MainCameraChanged;
            }

            ResetCamera();
        }

        /// <summary>
        /// Runs only for an orthographic main camera whose overview viewport has a positive aspect
        /// ratio; in any other case it returns without changes.
        /// </summary>
        internal void RefreshCamera()
        {
            if (mainCamera == null)
            {
                return;
            }

            if (this.mainCamera.ProjectionType == ProjectionType.Perspective)
            {
                return;
            }

            var overviewViewport = this.overviewCamera.Viewport;

            if (overviewViewport.AspectRatio <= 0)
            {
                return;
            }

            // The overview camera must be an OrthographicCamera here, because its Width is read
            // and changed below.
            var orthographicCamera = (OrthographicCamera)overviewCamera;

            // Fit the whole scene first, so overviewOrgWidth is the fit-all width that the zoom
            // blends away from.
            overviewCamera.ZoomAll(0.97f);
            var overviewOrgWidth = orthographicCamera.Width;

            var cameraSize = mainCamera.BoundingBox.Maximum - mainCamera.BoundingBox.Minimum;
            var length = cameraSize.Length();

            var originalDirection = mainCamera.LookDirection;
            var modelCenter = (mainCamera.BoundingBox.Minimum + (cameraSize / 2f)).AsVector3D();
            var overviewCenter = mainCamera.LookAt - modelCenter;

            // The look-at point blends linearly: zoomFactor 0 gives modelCenter, and 1 gives
            // modelCenter + (LookAt − modelCenter) = the main camera's LookAt.
            var newLookAt = modelCenter + ((double)zoomFactor * overviewCenter);
            // Backing off by the diagonal length of the bounding box along the main view direction
            // keeps the whole box in front of the overview camera.
            var newPosition = newLookAt - (length * originalDirection);

            this.OverviewCamera.LookAt = newLookAt;
            this.OverviewCamera.Position = newPosition;
            OverviewCamera.UpDirection = mainCamera.UpDirection;

            // For example, width 100, overview viewport 200 and main viewport 800 give 100 × 200 /
            // 800 / 8 = 3.125.
            var overviewScaleFactor = orthographicCamera.Width * overviewCamera.Viewport.Width / mainCamera.Viewport.Width / 8f;

            // Linear blend of widths: with overviewOrgWidth 100, scale factor 20 and zoom 0.5, the
            // width is 100 + 0.5 × (20 − 100) = 60.
            orthographicCamera.Width = overviewOrgWidth + (zoomFactor * (overviewScaleFactor - overviewOrgWidth));

            // The mask keeps only the view-mode bits of the main camera's mode.
            OverviewCamera.CameraMode = mainCamera.CameraMode & CameraMode.ViewModes;

            // Unprojects the main view's screen corners (0,0) and (width,height) at depth 0 into
            // world space, then projects them into overview screen coordinates to get the marker
            // rectangle.
            var mainCameraTopLeft = mainCamera.Unproject(Vector3.Zero);
            var mainCameraBottomRight = mainCamera.Unproject(new Vector3(mainViewport.Width, mainViewport.Height, 0));

            var overviewTopLeft = OverviewCamera.Project(mainCameraTopLeft);
            var overviewBottomRight = OverviewCamera.Project(mainCameraBottomRight);

            AdjustMarker(overviewTopLeft, overviewBottomRight);

            // Raised after all camera properties are set, so listeners see one consistent update.
            OverviewCamera.NotifyCameraChanged();
        }

        /// <summary>
        /// Marking these mouse events handled keeps them from bubbling to parent elements; the
        /// preview overrides below still run first.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof (e));
            }

            // Each wheel notch moves the slider by 0.1 either way; a delta of 0 counts as zooming
            // out.
            if (e.Delta > 0)
            {
                this.ZoomSlider.Value += 0.1;
            }
            else
            {
                this.ZoomSlider.Value -= 0.1;
            }

            base.OnMouseWheel(e);
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof (e));
            }

            // A resize starts only from a left press while the pointer is on an edge. The preview
            // marker starts as an exact copy of ClippingMarker's size and position.
            if (isResizeIndicatorVisible && e.ChangedButton == MouseButton.Left)
            {
                isResizing = true;

                var top = Canvas.GetTop(ClippingMarker);
                var left = Canvas.GetLeft(ClippingMarker);

                PreviewMarker.Height = ClippingMarker.ActualHeight;
                PreviewMarker.Width = ClippingMarker.ActualWidth;

                Canvas.SetTop(PreviewMarker, top);
                Canvas.SetLeft(PreviewMarker, left);
            }

            base.OnPreviewMouseDown(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof (e));
            }

            var reqTop = Canvas.GetTop(ClippingMarker);
            var reqLeft = Canvas.GetLeft(ClippingMarker);
            var reqRight = Canvas.GetLeft(ClippingMarker) + ClippingMarker.ActualWidth;
            var reqBottom = Canvas.GetTop(ClippingMarker) + ClippingMarker.ActualHeight;
            var mousePos = e.GetPosition(Container);

            if (isResizing)
            {
                // Pointer offset from the grabbed edge. For a top edge with height 50 and v1.Y 20,
                // the new height is 30 and the top follows the pointer; with v1.Y 70 the value is
                // −20, so the height is 20 and the preview flips below the old bottom.
                var v1 = mousePos - resizeStartPos;
                var newWidth = PreviewMarker.Width;
                var newHeight = PreviewMarker.Height;
                var sideCount = 0;

                // Top is checked before Bottom and Left before Right, so at most one vertical and
                // one horizontal edge changes.
                if (dragSides.HasFlag(Side.Top))
                {
                    newHeight = System.Math.Abs(ClippingMarker.ActualHeight - v1.Y);
                    Canvas.SetTop(PreviewMarker, (ClippingMarker.ActualHeight - v1.Y) > 0 ? mousePos.Y : reqBottom);
                    sideCount++;
                }
                else if (dragSides.HasFlag(Side.Bottom))
                {
                    newHeight = System.Math.Abs(ClippingMarker.ActualHeight + v1.Y);
                    Canvas.SetTop(PreviewMarker, (ClippingMarker.ActualHeight + v1.Y) > 0 ? reqTop : mousePos.Y);
                    sideCount++;
                }

                if (dragSides.HasFlag(Side.Left))
                {
                    newWidth = System.Math.Abs(ClippingMarker.ActualWidth - v1.X);
                    Canvas.SetLeft(PreviewMarker, (ClippingMarker.ActualWidth - v1.X) > 0 ? mousePos.X : reqRight);
                    sideCount++;
                }
                else if (dragSides.HasFlag(Side.Right))
                {
                    newWidth = System.Math.Abs(ClippingMarker.ActualWidth + v1.X);
                    Canvas.SetLeft(PreviewMarker, (ClippingMarker.ActualWidth + v1.X) > 0 ? reqLeft : mousePos.X);
                    sideCount++;
                }

                // When one edge is dragged, the other dimension follows the main viewport's aspect
                // ratio: width 80 at ratio 1.6 gives height 50. A corner drag sets both freely.
                if (sideCount == 1)
                {
                    if (dragSides.HasFlag(Side.Left) || dragSides.HasFlag(Side.Right))
                    {
                        newHeight = newWidth / mainCamera.Viewport.AspectRatio;
                    }
                    else
                    {
                        newWidth = newHeight * mainCamera.Viewport.AspectRatio;
                    }
                }

                PreviewMarker.Height = newHeight;
                PreviewMarker.Width = newWidth;

                PreviewMarker.BorderThickness = new Thickness(1, 1, 1, 1);
                PreviewMarker.Opacity = 1;

                // The resize branch returns early, so while resizing the hover hit test below does
                // not change dragSides or the cursor.
                base.OnPreviewMouseMove(e);

                return;
            }

            // Hover hit test: an edge counts when the pointer is within 5 pixels of it and inside
            // the marker's span along it. Left beats Right and Bottom beats Top when both are
            // close.
            dragSides = Side.None;
            Cursor = Cursors.Arrow;

            if (System.Math.Abs(mousePos.X - reqLeft) < 5 && mousePos.Y >= reqTop && mousePos.Y <= reqBottom)
            {
                dragSides |= Side.Left;
            }
            else if (System.Math.Abs(mousePos.X - reqRight) < 5 && mousePos.Y >= reqTop && mousePos.Y <= reqBottom)
            {
                dragSides |= Side.Right;
            }

            if (System.Math.Abs(mousePos.Y - reqBottom) < 5 && mousePos.X >= reqLeft && mousePos.X <= reqRight)
            {
                dragSides |= Side.Bottom;
            }
            else if (System.Math.Abs(mousePos.Y - reqTop) < 5 && mousePos.X >= reqLeft && mousePos.X <= reqRight)
            {
                dragSides |= Side.Top;
            }

            // A corner pins both coordinates of the start point; a single edge pins only its own
            // coordinate and takes the other from the pointer.
            if (dragSides.HasFlag(Side.Top))
            {
                if (dragSides.HasFlag(Side.Left))
                {
                    Cursor = Cursors.SizeNWSE;
                    resizeStartPos = new Point(reqLeft, reqTop);
                }
                else if (dragSides.HasFlag(Side.Right))
                {
                    Cursor = Cursors.SizeNESW;
                    resizeStartPos = new Point(reqRight, reqTop);
                }
                else
                {
                    Cursor = Cursors.SizeNS;
                    resizeStartPos = new Point(mousePos.X, reqTop);
                }
            }
            else if (dragSides.HasFlag(Side.Bottom))
            {
                if (dragSides.HasFlag(Side.Left))
                {
                    Cursor = Cursors.SizeNESW;
                    resizeStartPos = new Point(reqLeft, reqBottom);
                }
                else if (dragSides.HasFlag(Side.Right))
                {
                    Cursor = Cursors.SizeNWSE;
                    resizeStartPos = new Point(reqRight, reqBottom);
                }
                else
                {
                    Cursor = Cursors.SizeNS;
                    resizeStartPos = new Point(mousePos.X, reqBottom);
                }
            }
            else if (dragSides.HasFlag(Side.Left))
            {
                Cursor = Cursors.SizeWE;
                resizeStartPos = new Point(reqLeft, mousePos.Y);
            }
            else if (dragSides.HasFlag(Side.Right))
            {
                Cursor = Cursors.SizeWE;
                resizeStartPos = new Point(reqRight, mousePos.Y);
            }

            isResizeIndicatorVisible = dragSides != Side.None;

            base.OnPreviewMouseMove(e);
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof (e));
            }

            // Hides the preview and pans the main camera to the preview's centre; the pan keeps
            // the main camera's own zoom.
            if (isResizing && e.ChangedButton == MouseButton.Left)
            {
                isResizeIndicatorVisible = false;
                isResizing = false;

                PreviewMarker.Opacity = 0;

                var refPoint =
                    new Vector3D(Canvas.GetLeft(PreviewMarker) + (PreviewMarker.ActualWidth / 2), Canvas.GetTop(PreviewMarker) + (PreviewMarker.ActualHeight / 2), 0);

                MouseCameraToCanvasPos(refPoint);
            }

            base.OnPreviewMouseUp(e);
        }

        /// <summary>
        /// Copies the main camera's box, pose and view mode into the overview, refreshes size and
        /// placement, and then queues the zoom slider's reset to 0 on the UI thread.
        /// </summary>
        private void ResetCamera()
        {
            OverviewCamera.BoundingBox = mainCamera.BoundingBox;
            OverviewCamera.Position = mainCamera.Position;
            OverviewCamera.LookAt = mainCamera.LookAt;

            OverviewCamera.UpDirection = mainCamera.UpDirection;
            OverviewCamera.CameraMode = mainCamera.CameraMode & CameraMode.ViewModes;
            RefreshViewport();          
            
            RefreshCamera();

            Execute.DeferOnUIThread(() =>
            {
                ZoomSlider.Value = 0;
            });
        }

        /// <summary>
        /// Clamps the marker's top-left to 0, enforces a 7-pixel minimum size and caps it at the
        /// container size. Topleft (−10,20) and bottomRight (3,25) give left 0, top 20, width 13
        /// and height 7; the width uses the unclamped left.
        /// </summary>
        private void AdjustClippingMarkerUi(Vector3 topLeft, Vector3 bottomRight)
        {
            var top = topLeft.Y < 0 ? 0 : topLeft.Y;
            var left = topLeft.X < 0 ? 0 : topLeft.X;

            Canvas.SetTop(ClippingMarker, top);
            Canvas.SetLeft(ClippingMarker, left);

            var height = System.Math.Max(7f, bottomRight.Y - topLeft.Y);
            var width = System.Math.Max(7f, bottomRight.X - topLeft.X);

            ClippingMarker.Height = height;
            ClippingMarker.Width = width;

            if (ClippingMarker.Height > Container.ActualHeight)
            {
                ClippingMarker.Height = Container.ActualHeight;
            }

            if (ClippingMarker.Width > Container.ActualWidth)
            {
                ClippingMarker.Width = Container.ActualWidth;
            }
        }

        private void AdjustMarker(Vector3 topLeft, Vector3 bottomRight)
        {
            // The marker is moved on the UI thread dispatcher, not inline.
            Execute.DeferOnUIThread(() => AdjustClippingMarkerUi(topLeft, bottomRight));
        }

        private void MainCameraChanged(object sender, EventArgs e)
        {
            RefreshCamera();
        }

        /// <summary>
        /// Unprojects an overview canvas point to world space and keeps only the part of its offset
        /// from the main camera that lies in the main camera's screen plane (along the axes from
        /// screen centre to top and to left). Moving Position and LookAt by the same offset pans
        /// the main camera without changing its direction or distance.
        /// </summary>
        private void MouseCameraToCanvasPos(Vector3D canvasPos)
        {
            var canvasWorldPos = overviewCamera.Unproject(canvasPos);
            var offsetToCamera = mainCamera.Position - canvasWorldPos;

            var mainCameraScreenCenter = new Vector3D(mainCamera.Viewport.Width / 2f, mainCamera.Viewport.Height / 2f, 0d);
            var mainCameraScreenTop = new Vector3D(mainCamera.Viewport.Width / 2d, 0d, 0d);
            var mainCameraScreenLeft = new Vector3D(0d, mainCamera.Viewport.Height / 2d, 0d);

            var centerWorldPos = mainCamera.Unproject(mainCameraScreenCenter);
            var verticalAxis = mainCamera.Unproject(mainCameraScreenTop) - centerWorldPos;
            var horizontalAxis = mainCamera.Unproject(mainCameraScreenLeft) - centerWorldPos;

            // Only directions are needed, so the dot products below give distances along each
            // screen axis.
            verticalAxis.Normalize();
            horizontalAxis.Normalize();

            var horizontalDistance = Vector3D.Dot(offsetToCamera, horizontalAxis);
            var verticalDistance = Vector3D.Dot(offsetToCamera, verticalAxis);

            var offset = (horizontalDistance * horizontalAxis) + (verticalDistance * verticalAxis);

            var mainCamNewPos = mainCamera.Position - offset;
            var mainCamNewLookAt = mainCamera.LookAt - offset;

            mainCamera.Position = mainCamNewPos;
            mainCamera.LookAt = mainCamNewLookAt;
            mainCamera.UpDirection = mainCamera.UpDirection;
            mainCamera.NotifyCameraChanged();
        }

        private void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            // Refuses the drag while an edge resize is in progress.
            if (isResizing)
            {
                e.QueryResult = false;

                return;
            }

            if (e.Options.Status == DragStatus.DragQuery)
            {
                // The drag cue gets the marker's current size, so the dragged shape matches the
                // visible region.
                ContentControl cue = new ContentControl
                {
                    ContentTemplate = Resources[@"ViewportNavigationCue"] as DataTemplate
                };

                // Provide additional data to the cue (e.g. through binding)
                cue.Content = new { ViewWidth = ClippingMarker.ActualWidth, ViewHeight = ClippingMarker.ActualHeight };
                e.Options.DragCue = cue;
            }

            e.QueryResult = true;
        }

        private void OnDropInfo(object sender, DragDropEventArgs e)
        {
            if (e.Options.Status != DragStatus.DropComplete)
            {
                return;
            }

            // Moves the marker by the distance between the press point and the drop point, then
            // pans the main camera to the marker's new centre.
            var initOffsetVec = (e.Options.CurrentDragPoint - e.Options.MouseClickPoint);
            double reqLeft = Canvas.GetLeft(ClippingMarker);
            double reqTop = Canvas.GetTop(ClippingMarker);

            Canvas.SetTop(ClippingMarker, (reqTop + initOffsetVec.Y));
            Canvas.SetLeft(ClippingMarker, (reqLeft + initOffsetVec.X));
            var refPoint = new Vector3D(Canvas.GetLeft(ClippingMarker) + (ClippingMarker.ActualWidth / 2),
                Canvas.GetTop(ClippingMarker) + (ClippingMarker.ActualHeight / 2), 0);

            MouseCameraToCanvasPos(refPoint);
        }

        private void OnDropQuery(object sender, DragDropQueryEventArgs e)
        {
            // Only the drop-destination query is answered: it shows a hand cursor and accepts the
            // drop.
            if (e.Options.Status != DragStatus.DropDestinationQuery)
            {
                return;
            }

            e.Options.CurrentCursor = Cursors.Hand;

            e.QueryResult = true;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            RefreshViewport();
        }

        private void OnZoomChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The new slider value becomes the zoom blend factor, and the overview is re-placed at
            // once.
            zoomFactor = (float) e.NewValue;

            RefreshCamera();
        }

        private void RefreshViewport()
        {
            // The container size is cut to whole pixels. A zero size (not yet laid out) or a
            // missing overview camera leaves the camera's viewport as it was.
            viewport.Width = (int) Container.ActualWidth;

            viewport.Height = (int) Container.ActualHeight;

            if (overviewCamera == null)
            {
                return;
            }

            if (viewport.Width <= 0)
            {
                return;
            }

            if (viewport.Height <= 0)
            {
                return;
            }

            overviewCamera.Viewport = viewport;
            RefreshCamera();
        }

        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        #region Nested type: Side

        /// <summary>
        /// Flags, so a corner combines two sides.
        /// </summary>
        [Flags]
        private enum Side
        {
            None = 0,
            Top = 1,
            Left = 2,
            Right = 4,
            Bottom = 8
        }

        #endregion
    }
}
