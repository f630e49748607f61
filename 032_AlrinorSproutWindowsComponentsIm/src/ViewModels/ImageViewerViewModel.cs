/*
 * View model for a single image pane. The constructor checks its inputs, assigns a new GUID pane
 * id and takes the display name from the image's representation label under the document's
 * perspective. On initialization it builds a multi-resolution image provider, giving it
 * GetImageData as its source of image bytes and the docking view model's shared semaphore. When
 * closed, it cleans up that provider and removes itself from its docking parent.
 */
using System;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.ViewModels;
using Alrinor.Sprout.Workspace;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Imaging.ViewModels
{
    public sealed class ImageViewerViewModel : Screen, ISelectable
    {
        private bool isSelected;
        private readonly IDocumentContext documentContext;
        private readonly string paneId;
        private readonly IImage image;
        private MultiResolutionImageProvider imageProvider;

        public ImageViewerViewModel(IDocumentContext documentContext, IImage image)
        {
            this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
            // A fresh GUID per instance, so two viewers of the same image still get distinct pane
            // ids.
            this.paneId = Guid.NewGuid().ToString();

            this.image = image ?? throw new ArgumentNullException(nameof(image));

            var representation = (this.Image as IMetadataProvider).Representation((this.DocumentContext.Perspective as IPerspective));
            this.DisplayName = (representation as Alrinor.Sprout.Dom.Features.EntityRepresentation).Label;
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        public IDocumentContext DocumentContext => this.documentContext;

        /// <summary>
        /// Gets the id that corresponds to this pane.
        /// </summary>
        public string PaneId => this.paneId;

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public IImage Image => this.image;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        public bool IsSelected
        {
            get => this.isSelected;
            set
            {
                this.isSelected = value;
                // Raised on every set, even when the value is unchanged, so bound views refresh.
                this.NotifyOfPropertyChange(nameof(this.IsSelected));
            }
        }

        /// <summary>
        /// Gets or sets the image provider that is the image source of the displayed image.
        /// </summary>
        public MultiResolutionImageProvider ResolutionImageProvider
        {
            get => this.imageProvider;
            set
            {
                // Assigned in OnInitialize, so it is null until the screen has been initialized.
                this.imageProvider = value;
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // Cleanup runs only when the screen is being closed, not on a plain deactivation.
            if (close)
            {
                base.OnDeactivate(close);

                // Read once into a local so the null check and CleanUp act on the same instance.
                var imageProvider = this.ResolutionImageProvider;
                if (imageProvider != null)
                {
                    imageProvider.CleanUp();
                }

                if (this.Parent is ImageViewerDockingViewModel dock)
                {
                    dock.Remove(this);
                }
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The semaphore is a static on the docking view model, so every viewer's provider
            // shares the same one.
            this.ResolutionImageProvider = new MultiResolutionImageProvider(this.GetImageData, this.Image.Width, this.Image.Height, ImageViewerDockingViewModel.MaxConcurentImageTasksSemaphore);
        }

        private async Task<byte[]> GetImageData()
        {
            // Task.Run keeps the catalog read off the calling thread.
            return await Task.Run(() =>
            {
                byte[] imageData = null;

                // The read unit is disposed as soon as the bytes are fetched, before they are
                // returned.
                using (ICatalogOperationUnit operationUnit = this.DocumentContext.Catalog.BeginRead())
                {
                    this.Image.TryGetImage(operationUnit, out imageData);
                }

                return imageData;
            });
        }
    }
}
