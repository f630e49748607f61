/*
 * Shows an image that the user can pan and zoom with the mouse, through a ScaleTransform and a
 * TranslateTransform defined in the markup. Setting Source fills the inner Image, switches the
 * empty placeholder and fits the image to the canvas through ResetZoom. A middle-button drag
 * shifts the translation, the wheel zooms by steps of 1.1, and a middle double-click refits the
 * image. Resizing the control rescales the scale and the offset together, and both transforms are
 * always kept at a uniform scale.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace Alrinor.Sprout.Windows.UserControls
{
    public partial class PanZoomImage : UserControl
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
          "Source",
          typeof(ImageSource),
          typeof(PanZoomImage),
          new PropertyMetadata(null, OnSourceChanged));
        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
        /// <summary>
        /// Last pointer position in control coordinates; each move applies only the delta since
        /// this point, then replaces it.
        /// </summary>
        private Point dragPosition;
        /// <summary>
        /// Set only by a middle-button press and cleared only by a middle-button release, so other
        /// buttons neither start nor end a pan.
        /// </summary>
        private bool isDragging;
        public PanZoomImage()
        {
            InitializeComponent();
        }
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Middle)
            {
                return;
            }
            // A middle double-click refits the image instead of starting a drag.
            if (e.ClickCount == 2)
            {
                ResetZoom();
                return;
            }
            dragPosition = e.GetPosition(this);
            isDragging = true;
            // Capturing the canvas keeps move and release events arriving while the pointer is
            // outside the control.
            Mouse.Capture(ImageCanvas, CaptureMode.Element);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }
            var position = e.GetPosition(this);
            var vector = position - dragPosition;
            TranslateTransform.X += vector.X;
            TranslateTransform.Y += vector.Y;
            this.dragPosition = position;
        }
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (e.MiddleButton != MouseButtonState.Released)
            {
                return;
            }
            if (e.ChangedButton != MouseButton.Middle)
            {
                return;
            }
            if (isDragging is false)
            {
                return;
            }
            isDragging = false;
            Mouse.Capture(ImageCanvas, CaptureMode.None);
        }
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (Source is null)
            {
                return;
            }
            if (Source.Width <= 0 || Source.Height <= 0)
            {
                return;
            }
            var position = e.GetPosition(this.ImageCanvas);
            double scaleChange;
            // Only the sign of Delta counts, so each wheel event is one 1.1 step whatever its
            // size.
            if (e.Delta > 0)
            {
                scaleChange = 1.1;
            }
            else
            {
                scaleChange = 1 / 1.1;
            }
            var scaleX = ScaleTransform.ScaleX;
            ScaleTransform.ScaleX *= scaleChange;
            ScaleTransform.ScaleY = ScaleTransform.ScaleX;
            var originPosition = new Point(position.X * scaleChange, position.Y * scaleChange);
            // The offset is changed by the cursor's canvas position minus that position times the
            // step, times the old scale. Example: old scale 1, cursor at (100, 50), wheel up gives
            // (110, 55), so the offset moves by (-10, -5).
            TranslateTransform.X = TranslateTransform.X + (position.X - originPosition.X) * scaleX;
            TranslateTransform.Y = TranslateTransform.Y + (position.Y - originPosition.Y) * scaleX;
            // Marking the event handled stops an enclosing scroll container from also scrolling.
            e.Handled = true;
        }
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            var newSize = sizeInfo.PreviousSize;
            // A previous size of zero, as on the first layout, would give a division by zero
            // below, so the image is refitted instead.
            if (newSize.Width <= 0)
            {
                ResetZoom();
                return;
            }
            newSize = sizeInfo.PreviousSize;
            if (newSize.Height <= 0)
            {
                ResetZoom();
                return;
            }
            newSize = sizeInfo.NewSize;
            var widthChange = newSize.Width / sizeInfo.PreviousSize.Width;
            newSize = sizeInfo.NewSize;
            var heightChange = newSize.Height / sizeInfo.PreviousSize.Height;
            // The axis that changed more decides the factor. Example: 400x300 to 800x330 gives 2
            // and 1.1, so the scale and the offset are both doubled.
            var scaleChange = System.Math.Abs(widthChange - 1) > System.Math.Abs(heightChange - 1) ? widthChange : heightChange;
            ScaleTransform.ScaleX *= scaleChange;
            ScaleTransform.ScaleY = ScaleTransform.ScaleX;
            var originPoint = new Point(TranslateTransform.X * scaleChange, TranslateTransform.Y * scaleChange);
            TranslateTransform.X = originPoint.X;
            TranslateTransform.Y = originPoint.Y;
        }
        private static void OnSourceChanged(
          DependencyObject d,
          DependencyPropertyChangedEventArgs e)
        {
            var view = (PanZoomImage)d;
            var imageSource = e.NewValue as ImageSource;
            view.Image.Source =imageSource;
            if (imageSource != null)
            {
                // The Image is sized to the source's own Width and Height, so ScaleTransform alone
                // decides how big it is drawn.
                view.Image.Width = imageSource.Width;
                view.Image.Height = imageSource.Height;
            }
            view.EmptyContent.Visibility = imageSource == null ? Visibility.Visible : Visibility.Hidden;
            view.ResetZoom();
        }
        private void ResetZoom()
        {
            // The transforms go back to identity first, so with no usable source the view stays
            // unscaled and unshifted.
            ScaleTransform.ScaleX = 1;
            ScaleTransform.ScaleY = 1;
            TranslateTransform.X = 0;
            TranslateTransform.Y = 0;
            if (Source is null)
            {
                return;
            }
            if (Source.Width <= 0 || Source.Height <= 0)
            {
                return;
            }
            var viewRate = ImageCanvas.ActualWidth / Source.Width;
            var renderRate = this.ImageCanvas.ActualHeight / Source.Height;
            // The smaller ratio makes the whole image fit. Example: an 800x600 canvas and a
            // 400x400 source give 2 and 1.5, so the scale is 1.5.
            ScaleTransform.ScaleX = System.Math.Min(viewRate, renderRate);
            ScaleTransform.ScaleY = ScaleTransform.ScaleX;
            // This centers the scaled image on the control. With the example above, X = 400 -
            // 200*1.5 = 100 and Y = 300 - 200*1.5 = 0.
            TranslateTransform.X = this.ActualWidth / 2 - Source.Width / 2 * ScaleTransform.ScaleY;
            TranslateTransform.Y = this.ActualHeight / 2 - Source.Height / 2 * ScaleTransform.ScaleY;
        }
    }
}
