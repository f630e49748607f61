/*
 * Draws 2D overlay labels and rectangles on top of a DirectX render target, positioning each shape
 * by projecting its scene position through the current camera. After initialization the control
 * subscribes to scene events. Load, refresh and virtual-shape events store the shape manager's
 * draw transformation and overlay group, then invalidate the render target. Each Rendering event
 * of that target discards the previous frame and redraws every visible shape into one
 * DrawingVisual. A label is dropped when its text bounds overlap a label already placed in the
 * same frame.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity.Overlay;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media.Contracts;
    using Alrinor.Sprout.Windows.Controls.Xna;
    using SharpDX;
    using Point = System.Windows.Point;

    public sealed class OverlayControl : FrameworkElement, IDisposable,
        IHandle<SceneLoadedEventArgs>, IHandle<SceneClearedEventArgs>, IHandle<SceneRefreshedEventArgs>, IHandle<VirtualShapesModifiedEventArgs>
    {
        /// <summary>
        /// Changing this property moves the Rendering subscription from the old target to the new
        /// one, so nothing is drawn until a target is assigned.
        /// </summary>
        public static readonly DependencyProperty RenderTargetProperty =
            DependencyProperty.Register("RenderTarget", typeof(DxRenderTarget), typeof(OverlayControl), new PropertyMetadata(null, OnRenderTargetChanged));

        /// <summary>
        /// Holds the text bounds of labels placed in the current frame. Its comparer treats
        /// intersecting rectangles as equal, so Add returns false for a label that collides with
        /// one already present.
        /// </summary>
        private readonly HashSet<Rect> overlayLabelRectangles;

        private readonly VisualCollection visualChildren;

        /// <summary>
        /// Refreshed from RenderSize at the start of every frame and used by ClipOverlayText as the
        /// inclusive upper bound for Y.
        /// </summary>
        private double clipHeight;

        private double clipWidth;

        private bool disposed;

        private XnaDrawTransformation drawTransformation;

        private IEventAggregator eventAggregator;

        private OverlayGroup virtualOverlayGroup;

        public OverlayControl()
        {
            // The custom comparer makes this set an overlap test rather than an exact-match set.
            overlayLabelRectangles = new HashSet<Rect>(DistinctOverlappedRectComparer.Instance);
            visualChildren = new VisualCollection(this);
            // The aggregator is resolved and subscribed only once the element is initialized, so
            // the field is null before then.
            Initialized += (sender, args) =>
                {
                    eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
                    eventAggregator.Subscribe(this);
                };
            // Unloading only empties the drawn visuals and label bounds; the subscriptions and the
            // Rendering handler stay attached until Dispose.
            Unloaded += (sender, args) => Clear();
        }

        public DxRenderTarget RenderTarget { get => (DxRenderTarget)GetValue(RenderTargetProperty); set => SetValue(RenderTargetProperty, value); }

        protected override int VisualChildrenCount => visualChildren.Count;

        /// <summary>
        /// Repeated calls return early on the flag. OnRendering also checks it, so a Rendering
        /// event raised after disposal draws nothing.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            disposed = true;

            if (RenderTarget != null)
            {
                RenderTarget.Rendering -= OnRendering;
            }

            eventAggregator.Unsubscribe(this);
        }

        void IHandle<SceneClearedEventArgs>.Handle(SceneClearedEventArgs message)
        {
            // Clear mutates the visual collection, which belongs to the UI thread, so the call is
            // deferred there.
            Execute.DeferOnUIThread(Clear);
        }

        void IHandle<SceneLoadedEventArgs>.Handle(SceneLoadedEventArgs message)
        {
            Update(message);
        }

        void IHandle<SceneRefreshedEventArgs>.Handle(SceneRefreshedEventArgs message)
        {
            Update(message);
        }

        void IHandle<VirtualShapesModifiedEventArgs>.Handle(VirtualShapesModifiedEventArgs message)
        {
            Update(message);
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= visualChildren.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            return visualChildren[index];
        }

        /// <summary>
        /// Only acts when the owner is an OverlayControl, and detaches from the old target before
        /// attaching to the new one so a control never handles two targets.
        /// </summary>
        private static void OnRenderTargetChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var controller = d as OverlayControl;

            if (controller == null)
            {
                return;
            }

            if (e.OldValue != null)
            {
                ((DxRenderTarget)e.OldValue).Rendering -= controller.OnRendering;
            }

            if (e.NewValue != null)
            {
                ((DxRenderTarget)e.NewValue).Rendering += controller.OnRendering;
            }
        }

        private void Clear()
        {
            visualChildren.Clear();
            overlayLabelRectangles.Clear();
        }

        /// <summary>
        /// Rejects NaN coordinates, points outside 0..clipWidth by 0..clipHeight (edges included)
        /// and labels without text. Otherwise it reserves the text's bounds. Right-to-left text
        /// extends leftward from the anchor: width 40 at X=100 gives a rectangle from 60 to 100.
        /// </summary>
        private bool ClipOverlayText(OverlayLabel overlayLabel, ref Point position)
        {
            var formattedText = overlayLabel.FormattedText;

            if (double.IsNaN(position.X))
            {
                return false;
            }

            if (double.IsNaN(position.Y))
            {
                return false;
            }

            if (position.X < 0.0d)
            {
                return false;
            }

            if (position.X > clipWidth)
            {
                return false;
            }

            if (position.Y < 0.0d)
            {
                return false;
            }

            if (position.Y > clipHeight)
            {
                return false;
            }

            if (formattedText == null)
            {
                return false;
            }

            if (formattedText.FlowDirection == FlowDirection.RightToLeft)
            {
                return overlayLabelRectangles.Add(new Rect(position.X - formattedText.Width, position.Y, formattedText.Width, formattedText.Height));
            }

            return overlayLabelRectangles.Add(new Rect(position.X, position.Y, formattedText.Width, formattedText.Height));
        }

        private void OnRendering(object sender, RenderEventArgs e)
        {
            if (disposed)
            {
                return;
            }

            // Camera-less frames are skipped, which lets the projection helpers call
            // camera.Project without a null check.
            if (e.Camera == null)
            {
                return;
            }

            Render(e.Camera);
        }

        private void Render(ICamera camera)
        {
            // The clip bounds must be set before any shape is placed, because ClipOverlayText
            // reads them.
            clipHeight = RenderSize.Height;
            clipWidth = RenderSize.Width;

            // Removing the previous DrawingVisual and the old label bounds makes each frame start
            // empty, so collisions are only checked within one frame.
            Clear();

            var drawingVisual = new DrawingVisual();

            using (var dc = drawingVisual.RenderOpen())
            {
                var count = 0;

                if (virtualOverlayGroup != null)
                {
                    foreach (var overlayShape in virtualOverlayGroup.Group)
                    {
                        // The cap counts only shapes actually drawn, because count grows only on a
                        // successful draw. Invisible or off-screen shapes therefore do not use up
                        // the 1024 slots.
                        if (count >= 1024)
                        {
                            break;
                        }

                        RenderShape(dc, camera, overlayShape, ref count);
                    }
                }
            }

            visualChildren.Add(drawingVisual);
        }

        private void Render(DrawingContext dc, ICamera camera, OverlayRectangle overlayRectangle, ref int count)
        {
            if (!TryCalculateShapePosition(camera, overlayRectangle, out var position))
            {
                return;
            }

            // The projected point is the rectangle's centre. Width 20 and height 10 at (100,50)
            // give a top-left corner of (90,45).
            var rectPosition = new Point(position.X - overlayRectangle.Width / 2, position.Y - overlayRectangle.Height / 2);

            dc.DrawRectangle(null, overlayRectangle.Pen, new Rect(rectPosition, overlayRectangle.Size));

            count++;
        }

        /// <summary>
        /// A label is drawn only after ClipOverlayText has reserved its bounds, so overlapping
        /// labels are never drawn.
        /// </summary>
        private void Render(DrawingContext dc, ICamera camera, OverlayLabel overlayLabel, ref int count)
        {
            if (!TryCalculateShapePosition(camera, overlayLabel, out var position))
            {
                return;
            }

            dc.DrawText(overlayLabel.FormattedText, position);

            count++;
        }

        private void RenderShape(DrawingContext dc, ICamera camera, OverlayShape overlayShape, ref int count)
        {
            // Labels are tested first. Any shape that is neither a label nor a rectangle is
            // ignored without being counted.
            if (overlayShape is OverlayLabel overlayLabel)
            {
                if (!overlayLabel.IsVisible)
                {
                    return;
                }

                Render(dc, camera, overlayLabel, ref count);
                return;
            }

            if (!(overlayShape is OverlayRectangle overlayRectangle))
            {
                return;
            }

            if (!overlayRectangle.IsVisible)
            {
                return;
            }

            Render(dc, camera, overlayRectangle, ref count);
        }

        /// <summary>
        /// Fails until a scene event has supplied a draw transformation. When the transformed depth
        /// is NaN, or the camera clamps to ground, the depth is replaced by the camera's look-at Z.
        /// That replacement is allowed only if the camera is visible in 2D; otherwise the shape is
        /// skipped.
        /// </summary>
        private bool ScenePosition(ICamera camera, OverlayShape overlayShape, out Vector3 scenePosition)
        {
            if (drawTransformation == null)
            {
                scenePosition = Vector3.Zero;

                return false;
            }

            drawTransformation.Apply(overlayShape.Position, out scenePosition);

            if (camera != null && (float.IsNaN(scenePosition.Z) || camera.CameraMode.IsClampToGround()))
            {
                if (!camera.IsVisible2D)
                {
                    return false;
                }

                scenePosition.Z = (float)camera.LookAt.Z;
            }

            if (float.IsNaN(scenePosition.X))
            {
                return false;
            }

            return !float.IsNaN(scenePosition.Y);
        }

        private bool TryCalculateShapePosition(ICamera camera, OverlayLabel overlayLabel, out Point position)
        {
            var scenePosValid = ScenePosition(camera, overlayLabel, out var scenePosition);

            if (!scenePosValid)
            {
                position = default(Point);
                return false;
            }

            var projectedScenePosition = camera.Project(scenePosition);

            // A projected depth above 1.0 means the shape is not drawn.
            if (projectedScenePosition.Z <= 1.0f)
            {
                // The layer style's offsets are added before clipping, so it is the shifted text
                // anchor that must fall inside the control.
                position = new Point(projectedScenePosition.X + overlayLabel.Layer.OverlayStyle.OffsetX,
                    projectedScenePosition.Y + overlayLabel.Layer.OverlayStyle.OffsetY);
                return ClipOverlayText(overlayLabel, ref position);
            }

            position = default(Point);
            return false;
        }

        /// <summary>
        /// Unlike labels, rectangles are neither clipped to the control's size nor checked for
        /// overlap. They only need a valid scene position and a projected depth of at most 1.0.
        /// </summary>
        private bool TryCalculateShapePosition(ICamera camera, OverlayRectangle overlayRectangle, out Point position)
        {
            var scenePosValid = ScenePosition(camera, overlayRectangle, out var scenePosition);

            position = default(Point);

            if (!scenePosValid)
            {
                return false;
            }

            var projectedScenePosition = camera.Project(scenePosition);

            if (projectedScenePosition.Z > 1.0f)
            {
                return false;
            }

            position = new Point(projectedScenePosition.X, projectedScenePosition.Y);

            return scenePosValid;
        }

        private void Update(SceneEventArgs message)
        {
            // Both values are cast to concrete types and kept until the next scene event. Render
            // and ScenePosition read them on every frame.
            drawTransformation = (XnaDrawTransformation)message.ShapeManager.DrawTransformation;
            virtualOverlayGroup = (OverlayGroup)message.ShapeManager.VirtualOverlayGroup;

            // The RenderTarget dependency property may only be read on the UI thread, so the
            // invalidation is deferred there. The redraw then comes through the target's Rendering
            // event.
            Execute.DeferOnUIThread(() =>
                {
                    var renderTarget = RenderTarget;

                    renderTarget?.Invalidate();
                });
        }

        /// <summary>
        /// Reports any two intersecting rectangles as equal. The hash buckets rectangles by
        /// vertical centre in bands of 11 units: Top 40 and Height 12 give centre 46, and 46 / 11
        /// truncates to 4. HashSet calls Equals only for rectangles whose hashes match.
        /// </summary>
        private sealed class DistinctOverlappedRectComparer : IEqualityComparer<Rect>
        {
            private static readonly Lazy<DistinctOverlappedRectComparer> InstanceFactory = new(() => new DistinctOverlappedRectComparer());

            public static DistinctOverlappedRectComparer Instance => InstanceFactory.Value;

            public bool Equals(Rect x, Rect y)
            {
                return x.IntersectsWith(y);
            }

            public int GetHashCode(Rect obj)
            {
                // category rather than unique should suffice
                return (int)(((obj.Top + (obj.Height / 2.0d)) / 11.0d));
            }
        }
    }
}
