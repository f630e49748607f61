using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageStationViewerViewModel : Screen
    {       
        private async void RefreshImagesAsync()
        {
            this.Panoramas.Clear();

            // Without a station there is nothing to show, so the selection is cleared and nothing
            // else runs; the panorama list was already emptied above.
            if (this.imageStation == null)
            {
                this.Panorama = null;
                return;
            }

            var session = SessionManager.Instance.ActiveSession;

            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            var activeProject = (ProjectPerspective)session.ProjectManager.ActiveProject;

            if (activeProject == null)
            {
                this.Panorama = null;
                return;
            }

            // IsFiltering stays true while the filter is awaited. If the filter throws, this async
            // void method ends early and the flag is never reset.
            this.IsFiltering = true;
            this.imageProvider = new ImageProvider(activeProject);

            var usedInComputationImages = this.GetImagesUsedInForwardIntersectionComputation();

            this.Panoramas.AddRange(this.ImageStation.Images
                .WhereNotNull()
                .Select(image => new PanoramaViewModel(this, image, activeProject, usedInComputationImages)));

            this.FilteredPanoramas = await this.GetContainsImageCollectionAsync(this.Panoramas);

            // Prefer the first filtered panorama that is used in the forward intersection
            // computation; if none is, fall back to the first filtered panorama. With no filtered
            // panoramas at all the selection becomes null.
            this.Panorama = this.FilteredPanoramas.FirstOrDefault(panorama => panorama.IsUsedInComputation)
                ?? this.FilteredPanoramas.FirstOrDefault();

            this.IsFiltering = false;
        }
    }

    public class MultiResolutionImageViewModel : PropertyChangedBase
    {
        #region Fields

        private readonly string automationSuffix;
        private readonly ImageProvider imageProvider;
        private readonly object syncRoot = new object();
        private WeakReference<byte[]> highResImageSource;
        private byte[] imageSource;
        private double aspectRatio;
        private readonly IImage image;
        private Rect screenPosition;
        private double x;
        private double y;

        #endregion

        #region Non-Public Interface

        internal MultiResolutionImageViewModel(ImageProvider imageProvider, IImage image, string automationSuffix)
        {
            this.imageProvider = imageProvider;
            this.automationSuffix = automationSuffix;
            this.image = image;

            this.Width = image.Width;
            this.Height = image.Height;
            // The view model starts with the low-resolution preview; full resolution is only
            // loaded when BeginLoadHighResolution is called.
            this.ImageSource = (byte[])this.imageProvider.GetLowresImageData(image);
            this.IsHighResolution = false;

            // The longer side of the thumbnail is fixed at 256 and the shorter side is scaled to
            // match, truncated toward zero. For example, a 4000×3000 image gives 256×192, and a
            // 3000×4000 image gives 192×256. A zero Height or Width yields infinity or NaN before
            // the int cast.
            if (Image.Width <= Image.Height)
            {
                this.ThumbnailHeight = 256;
                this.ThumbnailWidth = (int)((double)ThumbnailHeight / Image.Height * Image.Width);
            }
            else
            {
                this.ThumbnailWidth = 256;
                this.ThumbnailHeight = (int)((double)ThumbnailWidth / Image.Width * Image.Height);
            }

            // Width divided by Height as a double, for example 4000×2000 gives 2.0. A zero height
            // gives infinity or NaN.
            this.AspectRatio = image.Width / (double)image.Height;
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// A value indicating whether this is full resolution version of the image.
        /// </summary>
        public bool IsHighResolution { get; private set; }

        /// <summary>
        /// Gets the aspect ratio of this image.
        /// </summary>
        public double AspectRatio
        {
            get { return this.aspectRatio; }
            private set
            {
                this.aspectRatio = value;
            }
        }

        /// <summary>
        /// Gets the height of this image.
        /// </summary>
        public double Height { get; private set; }

        /// <summary>
        /// Gets the source image.
        /// </summary>
        public IImage Image
        {
            get { return this.image; }
        }

        /// <summary>
        /// Gets the image data currently shown, either the low-resolution or the high-resolution version.
        /// </summary>
        public byte[] ImageSource
        {
            get { return this.imageSource; }
            private set
            {
                // Byte arrays compare by reference here, so setting the same array again raises no
                // notification, but a new array with equal contents does.
                if (object.Equals(this.imageSource, value))
                    return;

                this.imageSource = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets the on-screen position of the image.
        /// </summary>
        public Rect ScreenPosition
        {
            get { return this.screenPosition; }
            set
            {
                this.screenPosition = value;
            }
        }

        /// <summary>
        /// Gets the thumbnail's height. The longer side of the thumbnail is <c>256</c>; the other side 
        /// follows the image's proportions.
        /// </summary>
        public int ThumbnailHeight { get; }

        /// <summary>
        /// Gets the thumbnail's width. The longer side of the thumbnail is <c>256</c>; the other side 
        /// follows the image's proportions.
        /// </summary>
        public int ThumbnailWidth { get; }

        /// <summary>
        /// Gets or sets the width of this image.
        /// </summary>
        public double Width { get; set; }
              
        /// <summary>
        /// Gets or sets the X-coordinate of the image.
        /// </summary>
        public double X 
        {
            get { return this.x; }
            set
            {
                this.x = value;
            }
        }

        /// <summary>
        /// Gets or sets the Y-coordinate of the image.
        /// </summary>
        public double Y
        {
            get { return this.y; }
            set
            {
                this.y = value;
            }
        }

        /// <summary>
        /// Gets the automation id.
        /// </summary>
        public string AutomationId
        {
            get { return MagicStrings.ImageStationViewerImageViewPrefix + automationSuffix; }
        }

        internal void BeginLoadHighResolution()
        {
            byte[] highResImageData;

            // Reuse the cached full-resolution data while the weak reference still holds it; once
            // it has been collected, the data is fetched again on a worker thread.
            if (this.highResImageSource == null || !this.highResImageSource.TryGetTarget(out highResImageData))
            {
                System.Threading.Tasks.Task.Run(() =>
                {
                    lock (this.syncRoot)
                    {
                        // This check runs under the lock, so two queued loads do not both fetch
                        // the data. Once IsHighResolution is set, a later load skips the fetch.
                        if (!IsHighResolution)
                        {
                            var data = (byte[])this.imageProvider.GetHighresImageData(Image);
                            this.highResImageSource = new WeakReference<byte[]>(data);
                            // ImageSource is set on a worker thread, so the change notification is
                            // raised from that thread.
                            this.ImageSource = data;
                        }

                        this.IsHighResolution = true;

                        // If the provider returned no full-resolution data, the view falls back to
                        // the preview so it never shows an empty image. IsHighResolution is then
                        // reset to false.
                        if (ImageSource == null)
                        {
                            this.LoadLowResolution();
                        }
                    }
                })
                .ContinueWithErrorLogging();

                return;
            }

            this.ImageSource = highResImageData;
            this.IsHighResolution = true;
        }

            #endregion

        internal void LoadLowResolution()
        {
            this.ImageSource = (byte[])this.imageProvider.GetLowresImageData(this.Image);
            this.IsHighResolution = false;
        }
    }

    /// <summary>
    /// Represents a station by its first image. The station must not be null.
    /// </summary>
    public sealed class SingleImageStationViewModel : PropertyChangedBase, IContainsImage
    {
        #region Fields

        private bool isHighlighted;

        private readonly IImage mainImage;
        private readonly IImageStation imageStation;

        #endregion

        internal SingleImageStationViewModel(IImageStation imageStation)
        {
            if (imageStation == null)
                throw new ArgumentNullException("imageStation");

            this.imageStation = imageStation;
            // A station with no images leaves Image null.
            this.mainImage = this.imageStation.Images.FirstOrDefault();
        }

        public IImage Image
        {
            get { return this.mainImage; }
        }

        public IImageStation ImageStation
        {
            get { return this.imageStation; }
        }

        public bool IsHighlighted
        {
            get { return isHighlighted; }
            set
            {
                this.isHighlighted = value;
                this.NotifyOfPropertyChange("IsHighlighted");
            }
        }
    }

}
