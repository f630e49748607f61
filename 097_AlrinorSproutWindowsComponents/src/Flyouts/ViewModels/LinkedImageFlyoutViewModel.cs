/*
 * Shows the images linked to one entity in a flyout. When the screen is activated, it holds a busy
 * ticket while it reads that entity's images from the document's query cache, copies them into the
 * bound Images collection and selects the first one. Closing the flyout does nothing.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;

    using Caliburn.Micro;

    using System;
    using System.Linq;

    public sealed class LinkedImageFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        private readonly IDocumentContext documentContext;
        private readonly IEntity entity;
        /// <summary>
        /// Created once and refilled on each activation, so bindings to Images keep the same
        /// collection instance.
        /// </summary>
        private readonly BindableCollection<IImage> images;
        private IImage selectedImage;

        public LinkedImageFlyoutViewModel(IDocumentContext documentContext, IEntity entity)
        {
            this.entity = entity ?? throw new ArgumentNullException("entity");
            this.documentContext = documentContext ?? throw new ArgumentNullException("documentContext");
            this.images = new BindableCollection<IImage>();
        }

        public BindableCollection<IImage> Images
        {
            get
            {
                return this.images;
            }
        }

        public IImage SelectedImage
        {
            get
            {
                return this.selectedImage;
            }

            set
            {
                // Skipping equal values avoids raising a change notification when nothing changed.
                if (this.selectedImage == value)
                {
                    return;
                }

                this.selectedImage = value;
                this.NotifyOfPropertyChange("SelectedImage");
            }
        }

        void IInfoFlyoutViewModel.OnClose()
        {
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // The ticket is disposed when Initialize returns or throws, so the busy state ends
            // either way.
            using (BusyManager
                        .Instance
                        .GetTicket(typeof(LinkedImageFlyoutViewModel), "Waiting while loading Information."))
            {
                this.Initialize();
            }
        }

        private void Initialize()
        {
            var images = this.documentContext.QueryCache.EntityToImage[this.entity];
            
            // With no linked images the method returns before touching Images, SelectedImage or
            // the view.
            if (images.Count == 0)
            {
                return;
            }

            using (var imageAppender = new BindableCollectionAppender<IImage>(this.Images))
            {
                // Clearing first means a repeated activation replaces the list instead of
                // appending the same images again.
                imageAppender.Clear();
                imageAppender.AddRange(images);
            }

            // Selects the first image in cache order; Refresh then raises change notifications for
            // all properties so the view rebinds.
            this.SelectedImage = this.Images.FirstOrDefault();
            this.Refresh();
        }
    }
}
