/*
 * Shows a thumbnail of an image observation with a marker placed over the observed position.
 * Setting ImageObservation decodes the thumbnail bytes, scales the observation position from
 * full-image pixels into thumbnail pixels and stores it in a marker view model. It then rebinds
 * the overlay and gives the image element a provider that loads the same thumbnail. The image
 * element's viewport changes move the markers through RefreshImageObservationLocations, and
 * ImageKey changes retag existing markers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Controls.ViewModels;

namespace Alrinor.Sprout.Windows.Components.UserControls
{
    /// <summary>
    /// Interaction logic for ImageObservationThumbnailControl.xaml
    /// </summary>
    public partial class ImageObservationThumbnailControl
    {
        public static readonly DependencyProperty ImageObservationProperty = DependencyProperty.Register(nameof(ImageObservation), typeof(IImageObservation), typeof(ImageObservationThumbnailControl), new PropertyMetadata(null, OnImageObservationChanged));
        /// <summary>
        /// Defaults to an empty string, which makes new markers use "ObliqueViewContactIcon" when
        /// they are created.
        /// </summary>
        public static readonly DependencyProperty ImageKeyProperty = DependencyProperty.Register("ImageKey", typeof (string), typeof (ImageObservationThumbnailControl), new PropertyMetadata(string.Empty, OnImageKeyChanged));

        /// <summary>
        /// Backs OverlayContainer.ItemsSource, so every marker placed here appears in the overlay;
        /// it holds at most one entry after each observation change.
        /// </summary>
        private readonly BindableCollection<ImageObservationLocationViewModel> imageObservationLocations = new BindableCollection<ImageObservationLocationViewModel>();

        /// <summary>
        /// One semaphore shared by every instance, with initial and maximum count both equal to the
        /// processor count, and passed to each image provider as its ownerSemaphore.
        /// </summary>
        private static readonly SemaphoreSlim MaxConcurentImageTasksSemaphore = new SemaphoreSlim(Environment.ProcessorCount, Environment.ProcessorCount );

        public ImageObservationThumbnailControl()
        {
            InitializeComponent();
            this.Image.ViewportChanged += Image_ViewportChanged;
            // Marking the wheel event handled stops it from bubbling to ancestors of the image
            // element.
            this.Image.MouseWheel += Image_MouseWheel;
        }

        private void Image_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled=true;
        }

        private void Image_ViewportChanged(object sender, EventArgs e)
        {
            RefreshImageObservationLocations();
        }

        /// <summary>
        /// Recomputes each marker's screen position from its stored thumbnail pixel coordinates,
        /// using the same 8-unit left/up offset as CreateImageObservationLocationViewModel; the two
        /// must stay in step. For example, a pixel rendered at (100, 50) gives a centre of (92,
        /// 42).
        /// </summary>
        internal void RefreshImageObservationLocations()
        {
            //refresh your observation locations
            foreach (var item in imageObservationLocations)
            {
                var point = Image.OriginalToRenderPosition(new Point(item.PixelX, item.PixelY));
                item.CenterX = point.X - 8;
                item.CenterY = point.Y - 8;
            }
        }

        public string ImageKey
        {
            get { return (string) GetValue(ImageKeyProperty); }
            set { SetValue(ImageKeyProperty, value); }
        }

        public IImageObservation ImageObservation
        {
            get { return (IImageObservation) GetValue(ImageObservationProperty); }
            set { SetValue(ImageObservationProperty, value); }
        }

        /// <summary>
        /// OnLoad caching makes EndInit read all bytes, so the BitmapImage stays usable after the
        /// using block disposes the stream.
        /// </summary>
        private static BitmapImage CreateBitmapImage(byte[] bytes)
        {
            var image = new BitmapImage();

            using (MemoryStream imageStream = new MemoryStream(bytes))
            {
                imageStream.Seek(0, SeekOrigin.Begin);

                image.BeginInit();
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = null;
                image.StreamSource = imageStream;
                image.EndInit();
            }

            return image;
        }

        /// <summary>
        /// Builds a marker at the given thumbnail pixel, converted through the image element's
        /// current viewport and offset by 8 as in RefreshImageObservationLocations.
        /// </summary>
        private static ImageObservationLocationViewModel CreateImageObservationLocationViewModel(ImageObservationThumbnailControl imageObservationThumbnailControl, double pixelX, double pixelY)
        {
            var renderPositon = imageObservationThumbnailControl.Image.OriginalToRenderPosition(new Point(pixelX, pixelY));

            return new ImageObservationLocationViewModel
                   {
                       PixelX = pixelX,
                       PixelY = pixelY,
                       CenterX = renderPositon.X - 8,
                       CenterY = renderPositon.Y - 8,
                       ImageKey = string.IsNullOrEmpty(imageObservationThumbnailControl.ImageKey) ? "ObliqueViewContactIcon" : imageObservationThumbnailControl.ImageKey
                   };
        }

        /// <summary>
        /// Reads the Thumbnail property on a thread-pool thread and yields null when the
        /// observation has no image.
        /// </summary>
        private static async Task<byte[]> GetImageData(IImageObservation imageObservation)
        {
            return await Task.Run(()=>imageObservation.Image?.Thumbnail);

        }

        /// <summary>
        /// Only CenterX, CenterY and ImageKey raise change notifications; PixelX and PixelY are
        /// plain stored values. The numeric setters ignore values that MathPrecision.AlmostEqual
        /// treats as unchanged.
        /// </summary>
        internal sealed class ImageObservationLocationViewModel : PropertyChangedBase
        {
            private double centerX;
            private double centerY;
            private string imageKey;
            private double pixelX;
            private double pixelY;

            public double CenterX
            {
                get { return centerX; }
                set
                {
                    if (MathPrecision.AlmostEqual(centerX, value)) return;
                    centerX = value; 
                    NotifyOfPropertyChange(nameof(CenterX));
                }
            }
            public double CenterY
            {
                get { return centerY; }
                set
                {
                    if (MathPrecision.AlmostEqual(centerY, value)) return;
                    centerY = value; 
                    NotifyOfPropertyChange(nameof(CenterY));
                }
            }
            public string ImageKey
            {
                get { return imageKey; }
                set
                {
                    imageKey = value;
                    NotifyOfPropertyChange(nameof(ImageKey));
                }
            }
            public double PixelX
            {
                get { return pixelX; }
                set
                {
                    if (MathPrecision.AlmostEqual(pixelX, value)) return;
                    pixelX = value; 
                }
            }

            public double PixelY
            {
                get { return pixelY; }
                set
                {
                    if (MathPrecision.AlmostEqual(pixelY, value)) return;
                    pixelY = value; 
                }
            }
        }

        /// <summary>
        /// Writes the new key to every existing marker as it stands, without the
        /// "ObliqueViewContactIcon" fallback applied when a marker is created.
        /// </summary>
        private static void OnImageKeyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ImageObservationThumbnailControl;
            if (control != null)
            {
                foreach (var item in control.imageObservationLocations)
                {
                    item.ImageKey = e.NewValue as string;
                }
            }
        }

        /// <summary>
        /// A null observation returns early, so the markers and image provider from the previous
        /// observation stay in place.
        /// </summary>
        private static void OnImageObservationChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var thumbNailControl = d as ImageObservationThumbnailControl;

            if (thumbNailControl == null)
            {
                return;
            }

            var imageObservation = e.NewValue as IImageObservation;

            if (imageObservation == null)
            {
                return;
            }

            byte[] imgBytes = imageObservation.Image?.Thumbnail;

            // With no thumbnail bytes, nothing about the control changes.
            if (imgBytes != null)
            {
                BitmapImage img = (BitmapImage)CreateBitmapImage(imageObservation.Image.Thumbnail);
                // Maps full-image pixels to thumbnail pixels. For example, a 200-pixel-wide
                // thumbnail of a 4000-pixel-wide image gives 0.05, so position X 1000 becomes 50.
                double xAxisScalingFactor = img.Width / imageObservation.Image.Width;
                double yAxisScalingFactor = img.Height / imageObservation.Image.Height;
                // Clearing first keeps only the marker for the current observation.
                thumbNailControl.imageObservationLocations.Clear();

                Vector2D position = imageObservation.Position;
                // A position with any NaN coordinate gets no marker, leaving the overlay empty.
                if (!position.IsPartialNaN)
                    thumbNailControl.imageObservationLocations.Add(CreateImageObservationLocationViewModel(thumbNailControl, position.X * xAxisScalingFactor, position.Y * yAxisScalingFactor));

                // Setting ItemsSource to null and then back to the same collection makes the
                // overlay rebind to it.
                thumbNailControl.OverlayContainer.ItemsSource = null;
                thumbNailControl.OverlayContainer.ItemsSource = thumbNailControl.imageObservationLocations;
                // The thumbnail size is given as the original pixel size, so the provider's pixel
                // space matches the scaled marker coordinates. The loader delegate returns the
                // thumbnail bytes again.
                thumbNailControl.Image.ImageProvider = new MultiResolutionImageProvider(
                    getFullResolutionImage: () => GetImageData(imageObservation),
                    originalPixelWidth: (int)img.Width,
                    originalPixelHeight: (int)img.Height,
                    ownerSemaphore: MaxConcurentImageTasksSemaphore);
            }
        }
    }
}
