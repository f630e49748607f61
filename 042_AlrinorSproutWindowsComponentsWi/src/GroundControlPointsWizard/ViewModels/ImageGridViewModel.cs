using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Imaging;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard;
using Alrinor.Sprout.Windows.Controls.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    /// <summary>
    /// A ViewModel for an Image within the orthophoto grid of the ground control points wizard.
    /// </summary>
    public  sealed class ImageGridViewModel : DomainItemViewModel
    {
        #region fields        
        private FastLazy<ExtendedImage> extendedImage;
        private bool isImageDataLoading;

        private string description;
        private IImage image;
        
        private MultiResolutionImageProvider resolutionImageProvider;
        #endregion

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="image">The image.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="context"/> or <paramref name="image"/> are null.</exception>
        public ImageGridViewModel(DomainItemViewModelContext context, IImage image)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)image)
        {
            // The base constructor receives the context first, so this check runs only after the
            // base has already used it.
            context.ThrowIfEmpty();
            // Starts as true because image data is fetched in the background; whoever finishes the
            // load is expected to set it to false.
            this.isImageDataLoading = true;
            this.SetImage(image);
        }

        /// <summary>
        /// Sets the underlying image.
        /// </summary>
        /// <param name="newImage">The image.</param>
        private void SetImage(IImage newImage)
        {
            this.Image = newImage;
            if (this.Image == null)
            {
                // With no image there is no extended image, so LocalGridPosition returns null
                // instead of failing.
                this.extendedImage = null;
                return;
            }

            // A missing description becomes an empty string, so bindings never see null.
            this.Description = this.Image.Description ?? string.Empty;            

            // Clear ExtendedImage cache            
            this.resolutionImageProvider = new MultiResolutionImageProvider(this.GetImageData, 
                                                                            this.Image.Width,
                                                                            this.Image.Height, 
                                                                            GroundControlPointsWizardContext.MaxConcurentImageTasksSemaphore);
            // A new lazy wrapper is created on every image change, so a position computed for the
            // previous image is never reused.
            this.extendedImage = new FastLazy<ExtendedImage>(this.CreateExtendedImage);
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets the description of the image.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            private set { this.description = value; }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        public IImage Image
        {
            get { return this.image; }
            private set { this.image = value; } 
        }

        /// <summary>
        /// Gets or sets the resolution image provider.
        /// </summary>
        /// <value>The resolution image provider.</value>
        public MultiResolutionImageProvider ResolutionImageProvider 
        {
            get { return this.resolutionImageProvider; }
            set { this.resolutionImageProvider = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is image data loading.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is image data loading; otherwise, <c>false</c>.
        /// </value>
        public bool IsImageDataLoading
        {
            get { return this.isImageDataLoading; }
            set
            {
                // The change is always raised, even when the value is the same, unlike
                // SelectedNodeViewModel.
                this.isImageDataLoading = value;                
                this.NotifyOfPropertyChange(() => this.IsImageDataLoading);
            }
        }
        #endregion
        
        #region internal properties

        /// <summary>
        /// Gets the position of the ImageGridViewModel within the wizards image grid.
        /// </summary>
        /// <value>The local grid position.</value>
        internal IPosition LocalGridPosition
        {
            get
            {
                if (this.extendedImage == null)
                    return null;

                // Reading Value builds the ExtendedImage on first access, using the current
                // perspective of the document context.
                var position = this.extendedImage.Value.Position;
                return position != null ? position.LocalGridPosition : null;
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Gets the imageData as a byte array.
        /// </summary>
        /// <returns>The imageData as a byte array.</returns>
        private Task<byte[]> GetImageData()
        {
            // The catalog read runs on a worker thread so the UI thread is not blocked; the read
            // transaction is opened and disposed inside that same task.
            return Task.Run(() =>
            {                
                using(var transaction = this.Context.DocumentContext.Catalog.BeginRead())
                {
                    byte[] bytes;
                    // The result of TryGetImage is ignored, so the task yields whatever bytes the
                    // call leaves in the out parameter, which may be null when no image data is
                    // stored.
                    this.Image.TryGetImage(transaction, out bytes);
                    return bytes;
                }
            });
        }

        /// <summary>
        /// Creates a new extended image for the image data.
        /// </summary>
        /// <returns>A new extended image.</returns>
        private ExtendedImage CreateExtendedImage()
        {
            return new ExtendedImage(this.Image, this.Context.DocumentContext.Perspective);
        }
        #endregion
    }
}
