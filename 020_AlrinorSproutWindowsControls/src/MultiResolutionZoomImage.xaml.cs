/*
 * Shows a bitmap on a templated canvas and lets the user pan it by dragging with the middle button
 * and zoom it with the wheel, while keeping a MultiResolutionImageProvider in step with the
 * viewport size, offset, zoom factor and zoom origin. The Zoom property is turned into a render
 * scale of Zoom × 100 / ImageSource.Width, which UpdateImageScale raises so the image never draws
 * smaller than the control. UpdateImagePosition then clamps the pan offset and writes it to the
 * translate transform and the provider. When the provider reports a new image, the control waits
 * for the Image element's next layout pass before it rescales and repositions. CenterToPoint
 * requests made before the template, the image or a layout size exist are stored and replayed
 * later from ArrangeOverride or that layout pass.
 */
namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Windows.Controls.ViewModels;
    using Vector = System.Windows.Vector;

    public class MultiResolutionZoomImage : ContentControl
    {
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register(
          nameof(ImageSource),
          typeof(BitmapSource),
          typeof(MultiResolutionZoomImage),
          new PropertyMetadata(null, OnImageSourceChanged));

        public static readonly DependencyProperty ImageProviderProperty = DependencyProperty.Register(
          nameof(ImageProvider),
          typeof(MultiResolutionImageProvider),
          typeof(MultiResolutionZoomImage),
          new PropertyMetadata(null, OnImageProviderChanged));

        /// <summary>
        /// Defaults to 1.0, and coercion lifts any value below 0.1 to 0.1 with no upper limit; at
        /// Zoom 1 the image is scaled to 100 units wide before any fit-to-control adjustment.
        /// </summary>
        public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register(
          nameof(Zoom),
          typeof(double),
          typeof(MultiResolutionZoomImage),
          new PropertyMetadata(1.0, OnZoomChanged, OnCoerceZoom));

        private Canvas canvas;
        /// <summary>
        /// Last mouse position in control coordinates during a middle-button drag; it is replaced
        /// on every move so each delta covers only one step.
        /// </summary>
        private Point dragPosition;
        private Image image;

        private bool isDragging;

        /// <summary>
        /// Set while UpdateImageScale writes a corrected Zoom back, so OnZoomChanged returns early
        /// instead of rescaling again and pushing the value to the provider.
        /// </summary>
        private bool isInternalZoomUpdate;

        /// <summary>
        /// Becomes true in OnApplyTemplate; canvas, scaleTransform and translateTransform are only
        /// touched behind this flag or after it is set.
        /// </summary>
        private bool isTemplateApplied;

        /// <summary>
        /// CenterToPoint target in original-image coordinates, held until layout can honour it;
        /// ExecuteScheduledCenterToPositon runs it once and clears it, and a newer request
        /// overwrites an older one.
        /// </summary>
        private Point? pendingOriginalPointToPosition;

        private ScaleTransform scaleTransform;

        private TranslateTransform translateTransform;

        /// <summary>
        /// Forces ArrangeOverride to push the viewport to the provider even when the size has not
        /// changed; Prepare sets it, and UpdateImagePosition sets it when the control or image has
        /// no positive width yet.
        /// </summary>
        private bool updateRequired;

        public MultiResolutionZoomImage()
        {
            this.DefaultStyleKey = typeof(MultiResolutionZoomImage);

            this.Loaded += this.MultiResolutionZoomImage_Loaded;
            this.Unloaded += this.MultiResolutionZoomImage_Unloaded;
        }

        public event EventHandler ViewportChanged;

        /// <summary>
        /// Render-space offset of the image's top-left corner relative to the control, copied into
        /// the translate transform by UpdateImagePosition.
        /// </summary>
        public double DisplayPositionX { get; set; }

        public double DisplayPositionY { get; set; }

        public double ImagePositionX { get; set; }

        public double ImagePositionY { get; set; }

        public MultiResolutionImageProvider ImageProvider
        {
            get { return (MultiResolutionImageProvider)this.GetValue(ImageProviderProperty); }
            set { this.SetValue(ImageProviderProperty, value); }
        }

        public BitmapSource ImageSource
        {
            get { return (BitmapSource)this.GetValue(ImageSourceProperty); }
            set { this.SetValue(ImageSourceProperty, value); }
        }

        /// <summary>
        /// Render pixels per original-image pixel, computed in UpdateImageScale; the coordinate
        /// conversions and CenterToPoint scale by it.
        /// </summary>
        public double ImageZoom { get; set; }

        public double Zoom
        {
            get { return (double)this.GetValue(ZoomProperty); }
            set { this.SetValue(ZoomProperty, value); }
        }

        /// <summary>
        /// When true, wheel and Zoom changes re-centre on the provider's ZoomOriginPoint instead of
        /// keeping the point under the mouse fixed.
        /// </summary>
        public bool ZoomToCenterPoint { get; set; }

        /// <summary>
        /// Places an original-image point at the viewport centre, with the half-viewport floored at
        /// 90 and 70. Example: ImageZoom 0.5, point (400, 300), viewport 800×600 gives offsets 400
        /// − 200 = 200 and 300 − 150 = 150, which UpdateImagePosition then clamps.
        /// </summary>
        public void CenterToPoint(Point originalPosition)
        {
            // Without a template, an image or a non-zero size the target cannot be computed, so it
            // is stored for later.
            if (!this.isTemplateApplied || this.ImageSource == null || this.ActualWidth.AlmostZero() || this.ActualHeight.AlmostZero())
            {
                this.pendingOriginalPointToPosition = originalPosition;
                return;
            }

            // Recording the origin lets a later centred zoom return to this same point.
            this.ImageProvider.ZoomOriginPoint = originalPosition;

            double originalX = originalPosition.X * this.ImageZoom;
            double originalY = originalPosition.Y * this.ImageZoom;

            this.DisplayPositionX = Math.Max(90d, this.ImageProvider.ViewportWidth / 2d) - originalX;
            this.DisplayPositionY = Math.Max(70d, this.ImageProvider.ViewportHeight / 2d) - originalY;

            this.UpdateImagePosition();

            this.OnViewPortChanged();
        }

        /// <summary>
        /// The template must supply PART_Canvas, PART_ScaleTransform and PART_TranslateTransform
        /// with these types, because the canvas is used at once and the transforms later.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.isTemplateApplied = true;
            this.canvas = this.GetTemplateChild("PART_Canvas") as Canvas;
            this.scaleTransform = this.GetTemplateChild("PART_ScaleTransform") as ScaleTransform;
            this.translateTransform = this.GetTemplateChild("PART_TranslateTransform") as TranslateTransform;

            // With Stretch.None the Image keeps the bitmap's natural size, so all scaling comes
            // from the template transforms; turning off hit testing lets mouse input reach the
            // control.
            this.image = new Image
            {
                IsHitTestVisible = false,
                Stretch = Stretch.None,
                Source = this.ImageSource
            };
            this.canvas.Children.Add(this.image);
            this.OnViewPortChanged();
        }

        /// <summary>
        /// Maps original-image pixels to control coordinates as offset + point × ImageZoom; e.g.
        /// DisplayPositionX −100, ImageZoom 0.25, X 1000 gives 150. It returns (0, 0) without a
        /// provider or image.
        /// </summary>
        public Point OriginalToRenderPosition(Point originalPosition)
        {
            if (this.ImageProvider == null || this.ImageSource == null)
            {
                return new Point();
            }

            double x = this.DisplayPositionX + originalPosition.X * this.ImageZoom;
            double y = this.DisplayPositionY + originalPosition.Y * this.ImageZoom;
            return new Point(x, y);
        }

        /// <summary>
        /// Inverse of OriginalToRenderPosition: subtracts the offset, then divides by ImageZoom.
        /// </summary>
        public Point RenderToOriginalPosition(Point displayPosition)
        {
            if (this.ImageProvider == null)
            {
                return new Point();
            }

            double x = (displayPosition.X - this.DisplayPositionX) / this.ImageZoom;
            double y = (displayPosition.Y - this.DisplayPositionY) / this.ImageZoom;
            return new Point(x, y);
        }

        /// <summary>
        /// Moves only the provider's zoom origin; the view itself does not change.
        /// </summary>
        public void UpdateZoomOriginPoint(Point originalPosition)
        {
            this.ImageProvider.ZoomOriginPoint = originalPosition;
        }

        /// <summary>
        /// Sizes the canvas to the arrange bounds, then refreshes the provider and the view when
        /// the size changed, no image exists yet, or updateRequired is set. Scale must be updated
        /// before position and centring, because both read the ImageZoom that UpdateImageScale
        /// computes.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var result = base.ArrangeOverride(arrangeBounds);
            this.canvas.Height = arrangeBounds.Height;
            this.canvas.Width = arrangeBounds.Width;

            // A missing ImageSource also triggers the update, so the provider learns the viewport
            // size before its first image arrives.
            if (this.ImageProvider != null
                && (this.ImageSource == null
                || !this.ImageProvider.ViewportHeight.AlmostEqual(result.Height)
                || !this.ImageProvider.ViewportWidth.AlmostEqual(result.Width)
                || this.updateRequired))
            {
                this.ImageProvider.ViewportHeight = result.Height;
                this.ImageProvider.ViewportWidth = result.Width;
                this.ImageProvider.OnViewPortChanged();
                this.UpdateImageScale();
                this.UpdateImagePosition();
                this.ExecuteScheduledCenterToPositon();
                this.OnViewPortChanged();
            }

            return result;
        }

        /// <summary>
        /// Only the middle button is handled: a double click resets the view through ZoomAll, while
        /// a single press captures the mouse so moves outside the control still arrive during the
        /// drag.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Middle)
            {
                if (e.ClickCount == 2)
                {
                    this.ZoomAll();
                }
                else
                {
                    Mouse.Capture(this, CaptureMode.Element);
                    this.isDragging = true;
                    this.dragPosition = e.GetPosition(this);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var currentPoint = e.GetPosition(this);

            if (this.isDragging)
            {
                // The delta is measured from the previous move, not from the press, because
                // dragPosition is advanced each time.
                Vector delta = currentPoint - this.dragPosition;
                this.DisplayPositionX += delta.X;
                this.DisplayPositionY += delta.Y;
                this.dragPosition = currentPoint;
                this.UpdateImagePosition();
                this.OnViewPortChanged();
            }
        }

        /// <summary>
        /// Ends a middle-button drag, releases capture and stores the original-image point now at
        /// the control's centre as the zoom origin, so a later centred zoom keeps this view.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (e.MiddleButton == MouseButtonState.Released && e.ChangedButton == MouseButton.Middle && this.isDragging)
            {
                Mouse.Capture(this, CaptureMode.None);
                this.isDragging = false;

                if (this.ImageProvider != null)
                {
                    this.ImageProvider.ZoomOriginPoint = this.RenderToOriginalPosition(new Point(this.ActualWidth / 2, this.ActualHeight / 2));
                }

                this.OnViewPortChanged();
            }
        }

        /// <summary>
        /// Each notch up multiplies Zoom by 1.5 and each notch down by 2/3, so one step in and one
        /// step out cancel. The event is raised even when no usable image is present.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (this.ImageProvider != null && this.ImageSource != null && this.ImageSource.Width > 0 && this.ImageSource.Height > 0)
            {
                double factor = 1.5;
                if (e.Delta <= 0)
                {
                    factor = 2.0 / 3;
                }

                double displayScaleFactor = 100 / this.ImageSource.Width;

                if (!this.ZoomToCenterPoint)
                {
                    // Where the mouse was.
                    var mpos = e.GetPosition(this.canvas);
                    var fromV = new Point(mpos.X, mpos.Y);

                    // Render scale taken before Zoom changes, because the offset correction below
                    // must use the old scale.
                    double displayZoom = this.Zoom * displayScaleFactor;

                    var toV = new Point(fromV.X * factor, fromV.Y * factor);
                    // This assignment runs OnZoomChanged, which may raise the value again in
                    // UpdateImageScale to fit the control.
                    this.Zoom *= factor;

                    // displayed pixel -displayScaleFactor-> pro100 Data -Zoom-> real pixel
                    this.DisplayPositionX += (fromV.X - toV.X) * displayZoom;
                    this.DisplayPositionY += (fromV.Y - toV.Y) * displayZoom;

                    this.UpdateImagePosition();
                }
                else
                {
                    // In centred mode OnZoomChanged re-centres on ZoomOriginPoint, so no offset
                    // correction is made here.
                    this.Zoom *= factor;
                }
            }

            this.OnViewPortChanged();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        protected virtual void OnViewPortChanged()
        {
            this.ViewportChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Values below 0.1 are lifted to 0.1; larger values pass unchanged.
        /// </summary>
        private static object OnCoerceZoom(DependencyObject d, object baseValue)
        {
            var zoom = (double)baseValue;
            if (zoom < 0.1)
            {
                zoom = 0.1;
            }

            return zoom;
        }

        /// <summary>
        /// The old provider is detached and cleaned up first; Clear also drops the Image element,
        /// which Prepare recreates when the template is applied.
        /// </summary>
        private static void OnImageProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MultiResolutionZoomImage)d).Clear(e.OldValue as MultiResolutionImageProvider);
            ((MultiResolutionZoomImage)d).Prepare(e.NewValue as MultiResolutionImageProvider);
        }

        /// <summary>
        /// Updates the Image element if it exists, then shows or collapses the content to match.
        /// </summary>
        private static void OnImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (MultiResolutionZoomImage)d;
            var image = viewer.image;
            if (image != null)
            {
                image.Source = (ImageSource)e.NewValue;
            }

            viewer.UpdateContentVisibility();
        }

        /// <summary>
        /// In centred mode the view is rescaled and re-centred before the provider's ZoomFactor is
        /// set, then rescaled again; the value pushed to the provider is the coerced one.
        /// </summary>
        private static void OnZoomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = (MultiResolutionZoomImage)d;
            if (viewer.isInternalZoomUpdate)
            {
                return;
            }

            if (viewer.ImageProvider != null)
            {
                if (viewer.ZoomToCenterPoint)
                {
                    viewer.UpdateImageScale();
                    viewer.CenterToPoint(viewer.ImageProvider.ZoomOriginPoint);
                }

                viewer.ImageProvider.ZoomFactor = (double)e.NewValue;
            }

            viewer.UpdateImageScale();
        }

        /// <summary>
        /// Unsubscribes from the provider and calls CleanUp, resets the transforms, offsets and
        /// ImageZoom once the template exists, clears ImageSource and removes the Image element
        /// from the canvas.
        /// </summary>
        private void Clear(MultiResolutionImageProvider multiResolutionImageViewModel)
        {
            if (multiResolutionImageViewModel != null)
            {
                multiResolutionImageViewModel.ImageUpdated -= this.MultiResolutionImageViewModel_ImageUpdated;
                multiResolutionImageViewModel.CleanUp();
            }

            if (this.isTemplateApplied)
            {
                this.scaleTransform.ScaleX = 1;
                this.scaleTransform.ScaleY = 1;
                this.translateTransform.X = 0;
                this.translateTransform.Y = 0;
                this.ImagePositionX = 0;
                this.ImagePositionY = 0;
                this.ImageZoom = 1;
            }

            this.ImageSource = null;

            if (this.image != null)
            {
                this.image.LayoutUpdated -= this.Image_LayoutUpdated;
                this.canvas.Children.Remove(this.image);
                this.image = null;
            }
        }

        /// <summary>
        /// The pending centre only runs once the control has a size and both image and provider
        /// exist; otherwise it stays queued.
        /// </summary>
        private void ExecuteScheduledCenterToPositon()
        {
            if (this.pendingOriginalPointToPosition.HasValue && this.ActualWidth > 0 && this.ActualHeight > 0 && this.ImageSource != null && this.ImageProvider != null)
            {
                this.CenterToPoint(this.pendingOriginalPointToPosition.Value);
                this.pendingOriginalPointToPosition = null;
            }
        }

        /// <summary>
        /// Adopts the provider's new bitmap, then waits for the Image element's next layout pass,
        /// because its ActualWidth and ActualHeight are not yet updated.
        /// </summary>
        private void MultiResolutionImageViewModel_ImageUpdated(object sender, ImageUpdatedEventArgs e)
        {
            if (this.ImageProvider != null)
            {
                this.ImageSource = this.ImageProvider.ImageSource;
            }

            this.image.LayoutUpdated += this.Image_LayoutUpdated;
        }

        /// <summary>
        /// One-shot handler: it unsubscribes first, then rescales, repositions, runs any pending
        /// centre and asks for a new measure pass so ArrangeOverride sees the new state.
        /// </summary>
        private void Image_LayoutUpdated(object sender, EventArgs e)
        {
            this.image.LayoutUpdated -= this.Image_LayoutUpdated;
            this.UpdateImageScale();
            this.UpdateImagePosition();
            this.ExecuteScheduledCenterToPositon();
            this.InvalidateMeasure();
            this.OnViewPortChanged();
        }

        /// <summary>
        /// Recreates the Image element that a previous Unloaded removed, prepares the provider
        /// again, and waits for a layout pass if the provider already holds an image.
        /// </summary>
        private void MultiResolutionZoomImage_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.isTemplateApplied && this.image == null)
            {
                this.image = new Image
                {
                    IsHitTestVisible = false,
                    Stretch = Stretch.None,
                    Source = this.ImageSource
                };
                this.canvas.Children.Add(this.image);
            }

            this.Prepare(this.ImageProvider);

            if (this.image != null)
            {
                if (this.ImageProvider?.ImageSource != null)
                {
                    this.image.LayoutUpdated += this.Image_LayoutUpdated;
                }
            }
        }

        /// <summary>
        /// The provider is only cleared when it was set directly, not through a binding, so a bound
        /// provider is picked up again by Loaded.
        /// </summary>
        private void MultiResolutionZoomImage_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Clear(this.ImageProvider);

            if (this.GetBindingExpression(ImageProviderProperty) == null)
            {
                this.ClearValue(ImageProviderProperty);
            }

            this.ImageSource = null;
        }

        /// <summary>
        /// Creates the Image element if needed, subscribes to the provider once (removing before
        /// adding avoids a double handler) and copies its image, zoom factor and offsets into the
        /// control. updateRequired plus InvalidateArrange make ArrangeOverride push the viewport
        /// size and apply scale and position.
        /// </summary>
        private void Prepare(MultiResolutionImageProvider multiResolutionImageViewModel)
        {
            if (this.image == null && this.isTemplateApplied)
            {
                this.image = new Image
                {
                    IsHitTestVisible = false,
                    Stretch = Stretch.None,
                    Source = this.ImageSource
                };
                this.canvas.Children.Add(this.image);

                if (multiResolutionImageViewModel?.ImageSource != null)
                {
                    this.image.LayoutUpdated += this.Image_LayoutUpdated;
                }
            }

            if (multiResolutionImageViewModel != null)
            {
                multiResolutionImageViewModel.Prepare();
                multiResolutionImageViewModel.ImageUpdated -= this.MultiResolutionImageViewModel_ImageUpdated;
                multiResolutionImageViewModel.ImageUpdated += this.MultiResolutionImageViewModel_ImageUpdated;

                this.ImageSource = multiResolutionImageViewModel.ImageSource;
                this.UpdateContentVisibility();

                // Goes through coercion and OnZoomChanged, which writes the coerced value back to
                // the provider's ZoomFactor.
                this.Zoom = multiResolutionImageViewModel.ZoomFactor;
                this.DisplayPositionX = multiResolutionImageViewModel.OffsetX;
                this.DisplayPositionY = multiResolutionImageViewModel.OffsetY;
                this.updateRequired = true;
                this.InvalidateArrange();
            }
        }

        /// <summary>
        /// Clamps the pan offset and applies it to the translate transform and the provider; with
        /// coerce it needs a non-zero control size.
        /// </summary>
        private void UpdateImagePosition(bool coerce = true)
        {
            if (!this.isTemplateApplied || this.ImageSource == null ||
                (coerce && (this.ActualWidth == 0 || this.ActualHeight == 0)))
            {
                return;
            }

            // OriginalPixelWidth / ImageSource.Width times ImageZoom gives back the render scale
            // set in UpdateImageScale; without a provider the scale transform's own value is used.
            var zoomFactor = this.ImageProvider != null ? this.ImageProvider.OriginalPixelWidth / this.ImageSource.Width : 1d;
            var displayZoom = this.ImageProvider != null ? this.ImageZoom * zoomFactor : this.scaleTransform.ScaleX;

            if (coerce)
            {
                this.updateRequired |= this.ActualWidth <= 0 || this.image.ActualWidth <= 0;
                // The offset is kept at or below 0 and at or above canvas size minus scaled image
                // size. Example: canvas 800, image 1000 at scale 1.2 (1200 wide) limits X to
                // [−400, 0].
                this.DisplayPositionX = Math.Min(this.DisplayPositionX, 0);
                this.DisplayPositionY = Math.Min(this.DisplayPositionY, 0);

                if (this.canvas.Width > 0 && this.image.ActualWidth > 0)
                {
                    this.DisplayPositionX = Math.Max(this.DisplayPositionX, this.canvas.Width - this.image.ActualWidth * displayZoom);
                }

                if (this.canvas.Height > 0 && this.image.ActualHeight > 0)
                {
                    this.DisplayPositionY = Math.Max(this.DisplayPositionY, this.canvas.Height - this.image.ActualHeight * displayZoom);
                }
            }

            // Only reached with a positive offset when the scaled image is smaller than the
            // canvas: canvas 800 and image 600 give X 200, halved to 100, which centres the image.
            if (this.DisplayPositionX > 0)
            {
                this.DisplayPositionX /= 2;
            }

            if (this.DisplayPositionY > 0)
            {
                this.DisplayPositionY /= 2;
            }

            // The provider gets the same offsets so a later Prepare can restore the view.
            this.translateTransform.X = this.DisplayPositionX;
            this.translateTransform.Y = this.DisplayPositionY;
            if (this.ImageProvider != null)
            {
                this.ImagePositionX = this.DisplayPositionX;
                this.ImagePositionY = this.DisplayPositionY;

                this.ImageProvider.OffsetX = this.DisplayPositionX;
                this.ImageProvider.OffsetY = this.DisplayPositionY;
            }
        }

        /// <summary>
        /// Turns Zoom into a render scale of Zoom × 100 / ImageSource.Width and raises it to at
        /// least the fit ratio when the image would be smaller than the control. Example: control
        /// 800×600, image 1600×900, Zoom 1 gives 0.0625, raised to min(0.5, 0.667) = 0.5, so Zoom
        /// becomes 8; with OriginalPixelWidth 6400, ImageZoom is 0.5 / 4 = 0.125.
        /// </summary>
        private void UpdateImageScale()
        {
            if (this.isTemplateApplied && this.ImageProvider != null && this.ImageSource != null)
            {
                var displayScaleFactor = 100 / this.ImageSource.Width;
                var displayZoom = this.Zoom * displayScaleFactor;

                // The flag stops the Zoom write-back from re-entering OnZoomChanged.
                this.isInternalZoomUpdate = true;
                if (this.ActualWidth > 0 && this.image.ActualWidth > 0 && this.ActualHeight > 0
                    && this.image.ActualHeight > 0 && (this.image.ActualWidth * displayZoom <
                    this.ActualWidth || this.image.ActualHeight * displayZoom < this.ActualHeight))
                {
                    displayZoom = Math.Max(
                        Math.Min(this.ActualWidth / this.image.ActualWidth, this.ActualHeight / this.image.ActualHeight),
                        displayZoom);
                }

                this.Zoom = displayZoom / displayScaleFactor;
                this.isInternalZoomUpdate = false;

                this.scaleTransform.ScaleX = displayZoom;
                this.scaleTransform.ScaleY = displayZoom;

                var zoomFactor = this.ImageProvider.OriginalPixelWidth / this.ImageSource.Width;
                var realZoom = displayZoom / zoomFactor;
                this.ImageZoom = realZoom;
            }
        }

        /// <summary>
        /// Only content that is a UIElement is toggled; it is collapsed while no image is set.
        /// </summary>
        private void UpdateContentVisibility()
        {
            if (this.Content is UIElement content)
            {
                content.Visibility = this.ImageSource == null ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Zoom 1 means 100 units wide before UpdateImageScale raises it to fit; the zero offsets
        /// are then clamped and centred by UpdateImagePosition.
        /// </summary>
        private void ZoomAll()
        {
            this.Zoom = 1.0;
            this.DisplayPositionX = 0;
            this.DisplayPositionY = 0;
            this.UpdateImagePosition();
            this.OnViewPortChanged();
        }
    }
}
