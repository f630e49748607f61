/*
 * Supplies a bitmap sized for the view, fetching the full-resolution bytes once through a supplied
 * delegate and decoding a scaled copy on the thread pool. Reading ImageSource or calling
 * OnViewPortChanged starts PrepareImageData when no scaled image is held. That method waits on a
 * semaphore shared with the owner, loads the bytes and, if needed, decodes and publishes a new
 * bitmap. Prepare must be called first, because scaling is skipped while the provider is not
 * displayed. The scaled bitmap is held only through a weak reference, so after collection the next
 * read rebuilds it.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

using Caliburn.Micro;

using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Controls.ViewModels
{
    public class MultiResolutionImageProvider : PropertyChangedBase
    {
        private readonly Func<Task<byte[]>> getFullResolutionImage;

        /// <summary>
        /// Supplied by the owner, so providers sharing it fetch and decode one at a time.
        /// </summary>
        private readonly SemaphoreSlim semaphore;
        /// <summary>
        /// Set before waiting on the semaphore, so a second PrepareImageData call arriving
        /// meanwhile returns at once instead of queueing.
        /// </summary>
        private bool isPreparingImageData;

        /// <summary>
        /// The zoom factor for which the image was scaled
        /// </summary>
        private double scaledForZoomFactor = 1;

        /// <summary>
        /// Weak so the decoded bitmap can be collected when nothing else holds it;
        /// ScaledImageSource then reads null and the next ImageSource read rebuilds it.
        /// </summary>
        private WeakReference<BitmapImage> scaledImageWeakReference;

        private byte[] fullResolutionImageData;
        private double zoomFactor = 1;
        private bool isImageLoading = true;
        private bool isDisplayed;

        public MultiResolutionImageProvider(Func<Task<byte[]>> getFullResolutionImage, int originalPixelWidth, int originalPixelHeight, SemaphoreSlim ownerSemaphore)
        {
            this.getFullResolutionImage = getFullResolutionImage;

            this.OriginalPixelHeight = originalPixelHeight;
            this.OriginalPixelWidth = originalPixelWidth;

            this.semaphore = ownerSemaphore;
        }

        public event EventHandler<ImageUpdatedEventArgs> ImageUpdated;

        public BitmapImage ImageSource
        {
            get
            {
                // Preparation runs asynchronously, so this read usually still returns null; the
                // later ImageSource change notification makes bindings read again.
                if (this.ScaledImageSource == null)
                {
                    this.PrepareImageData();
                }

                return this.ScaledImageSource;
            }
        }

        public double OffsetX { get; set; }

        public double OffsetY { get; set; }

        // ReSharper disable once InconsistentNaming
        private double InitialToCurrentImageMultiplicationFactorX { get; set; } = 1;

        // ReSharper disable once InconsistentNaming
        private double InitialToCurrentImageMultiplicationFactorY { get; set; } = 1;

        public double ZoomFactor
        {
            get
            {
                return this.zoomFactor;
            }

            set
            {
                // The value is stored only when MathPrecision does not treat it as almost equal to
                // the current one, so tiny changes are ignored.
                if (!MathPrecision.AlmostEqualInDecimalPlaces(this.zoomFactor, value, 1))
                {
                    this.zoomFactor = value;
                    this.OnZoomFactorChanged();
                }
            }
        }

        public bool IsImageLoading
        {
            get
            {
                return this.isImageLoading;
            }

            set
            {
                this.isImageLoading = value;
                // Raised on the UI thread since PrepareImageData sets this after awaits, which may
                // resume off that thread.
                this.NotifyOfPropertyChangeOnUIThread(nameof(this.IsImageLoading));
            }
        }

        internal int OriginalPixelHeight { get; }

        internal int OriginalPixelWidth { get; }

        internal double ViewportHeight { get; set; }

        internal double ViewportWidth { get; set; }

        internal Point ZoomOriginPoint { get; set; }

        private BitmapImage ScaledImageSource
        {
            get
            {
                if (this.scaledImageWeakReference != null && this.scaledImageWeakReference.TryGetTarget(out var bitmapImage))
                {
                    return bitmapImage;
                }

                return null;
            }

            set
            {
                this.scaledImageWeakReference = new WeakReference<BitmapImage>(value);
            }
        }

        public void Prepare()
        {
            // GenerateScaledImageData does nothing while this flag is false, though the
            // full-resolution bytes are still fetched.
            this.isDisplayed = true;
        }

        public void CleanUp()
        {
            this.isDisplayed = false;
        }

        internal void OnViewPortChanged()
        {
            if (this.ScaledImageSource == null)
            {
                this.PrepareImageData();
            }
        }

        private async Task EnsureFullResImageData()
        {
            // Fetched once and cached; with a null delegate the data stays null and no scaled
            // image is ever produced.
            if (this.fullResolutionImageData == null && this.getFullResolutionImage != null)
            {
                var data = await this.getFullResolutionImage();
                this.fullResolutionImageData = data;
            }
        }

        private async Task GenerateScaledImageData()
        {
            if (this.isDisplayed && this.fullResolutionImageData != null)
            {
                Size oldImageSize = Size.Empty;
                double oldZoomFactor = this.scaledForZoomFactor;

                // Only grows: with 2 stored, zoom 1.5 keeps 2 and zoom 3 raises it to 3; the
                // previous value goes out in ImageUpdated.
                this.scaledForZoomFactor = System.Math.Max(this.ZoomFactor, this.scaledForZoomFactor);

                var scaledImage = this.ScaledImageSource;
                if (scaledImage != null)
                {
                    oldImageSize = new Size(scaledImage.Width, scaledImage.Height);
                }

                // Decoding runs on the thread pool with each requested dimension capped at 5000
                // pixels and no clip.
                var result = await Task.Run(() => this.GetImage(this.fullResolutionImageData, Int32Rect.Empty, System.Math.Min(this.OriginalPixelWidth, 5000), System.Math.Min(this.OriginalPixelHeight, 5000)));

                var newImageSize = new Size(result.Width, result.Height);
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        this.ScaledImageSource = result;

                        // With a previous image, a zoom not about 1 and a viewport fitting inside
                        // the new image, the factors accumulate old/new size ratios, e.g. 1000 to
                        // 2000 pixels wide halves X; otherwise OnViewPortChanged runs, which
                        // prepares again only if the weak reference has already lost the image.
                        if (this.ViewportWidth > 0 && this.ViewportHeight > 0 && !oldImageSize.IsEmpty && !MathPrecision.AlmostEqual(this.ZoomFactor, 1) && (this.ViewportWidth <= newImageSize.Width) && (this.ViewportHeight <= newImageSize.Height))
                        {
                            this.InitialToCurrentImageMultiplicationFactorX *= oldImageSize.Width / newImageSize.Width;
                            this.InitialToCurrentImageMultiplicationFactorY *= oldImageSize.Height / newImageSize.Height;
                        }
                        else
                        {
                            this.OnViewPortChanged();
                        }

                        this.ImageUpdated?.Invoke(this, new ImageUpdatedEventArgs(oldImageSize, newImageSize, oldZoomFactor, this.scaledForZoomFactor));
                        this.NotifyOfPropertyChange(nameof(this.ImageSource));
                    }));
            }
        }

        private BitmapImage GetImage(byte[] dataBytes, Int32Rect clip, int decodePixelWidth = 0, int decodePixelHeight = 0)
        {
            int pixelWidth = decodePixelWidth;
            int pixelHeight = decodePixelHeight;
            // Keeps the aspect ratio from the larger requested side: original 6000x3000 gives
            // requests 5000 and 3000, so width 5000 and height 5000*3000/6000 = 2500.
            if (decodePixelWidth > decodePixelHeight)
            {
                pixelWidth = decodePixelWidth;
                pixelHeight = (int)(decodePixelWidth * this.OriginalPixelHeight / (double)this.OriginalPixelWidth);
            }
            else
            {
                pixelWidth = (int)(decodePixelHeight * this.OriginalPixelWidth / (double)this.OriginalPixelHeight);
                pixelHeight = decodePixelHeight;
            }

            var image = new BitmapImage();
            image.BeginInit();
                using (var memStream = new MemoryStream(dataBytes))
                {
                    // OnLoad makes EndInit read the whole stream, so the image stays valid after
                    // the using block disposes it.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = memStream;
                    if (decodePixelWidth != 0)
                    {
                        image.DecodePixelWidth = pixelWidth;
                    }

                    if (decodePixelHeight != 0)
                    {
                        image.DecodePixelHeight = pixelHeight;
                    }

                    if (!clip.IsEmpty)
                    {
                        image.SourceRect = clip;
                    }

                    image.EndInit();
                    // Frozen so the bitmap, built on a pool thread, can be used from the
                    // dispatcher thread.
                    image.Freeze();
                }

            return image;
        }

        private void OnZoomFactorChanged()
        {
        }

        private async void PrepareImageData()
        {
            // Returns only when both viewport sides are about zero; one non-zero side is enough to
            // continue.
            if (MathPrecision.AlmostZero(this.ViewportHeight) && MathPrecision.AlmostZero(this.ViewportWidth))
            {
                return;
            }

            if (this.isPreparingImageData)
            {
                return;
            }

            this.isPreparingImageData = true;

            await this.semaphore.WaitAsync();

            await this.EnsureFullResImageData();

            // Skips decoding when the held image already has at least the original pixel size in
            // both directions.
            if (this.ShouldScaleImage())
            {
                this.IsImageLoading = true;

                await this.GenerateScaledImageData();

                this.IsImageLoading = false;
            }

            this.semaphore.Release();

            this.isPreparingImageData = false;
        }

        private bool ShouldScaleImage()
        {
            var image = this.ScaledImageSource;
            return image == null || image.PixelWidth < this.OriginalPixelWidth || image.PixelHeight < this.OriginalPixelHeight;
        }
    }
}
