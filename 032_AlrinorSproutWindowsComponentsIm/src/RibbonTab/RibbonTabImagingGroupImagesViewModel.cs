using System.Collections.Generic;
using System.Linq;

using Caliburn.Micro;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Imaging.Properties;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Imaging.RibbonTab
{
    /// <summary>
    /// Provides the UI agnostic logic for the <see cref="RibbonTabImagingGroupImagesView" />.
    /// </summary>
    public sealed class RibbonTabImagingGroupImagesViewModel : RibbonGroupWithDocumentContextViewModel
    {
        private IImage image;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabImagingGroupImagesViewModel" /> class.
        /// </summary>
        public RibbonTabImagingGroupImagesViewModel()
        {
            Images = new List<IImage>();
            Text = Properties.Resources.RibbonTab_Imaging_Group_Images;
            ImageKey = "Image_Add";
            Bind();
        }

        /// <summary>
        /// Gets the image to add.
        /// </summary>
        public IImage Image
        {
            get
            {
                return image;
            }

            private set
            {
                image = value;
            }
        }

        /// <summary>
        /// Gets the selected images.
        /// </summary>
        public IList<IImage> Images { get; }

        /// <summary>
        /// Gets a value indicating whether the add image button is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return Image != null;
            }
        }

        /// <inheritdoc />
        public override bool IsLicenseAvailable()
        {
            // The group is offered only while the base feature can be checked out from the license
            // manager.
            return LicenseManager.Instance.TryCheckOut(Product.Features.Base);
        }

        /// <summary>
        /// Handles changes of the document context.
        /// </summary>
        /// <param name="newContext">The new document context.</param>
        /// <param name="oldContext">The old document context.</param>
        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            // The handler is attached to the new selection manager before the old one is detached,
            // so each context change swaps exactly one subscription.
            if (newContext?.SelectionManager != null)
            {
                newContext.SelectionManager.SelectionChanged += OnSelectionChanged;
            }

            // Clearing here drops images picked in the previous document, so the button stays
            // disabled until the new selection contains an image.
            Image = null;
            Images.Clear();
            Refresh();

            if (oldContext?.SelectionManager != null)
            {
                oldContext.SelectionManager.SelectionChanged -= OnSelectionChanged;
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Only references whose leaf type is an image are kept; a selection with no images
            // leaves the list empty and the button disabled.
            var images = args.SelectedEntityReferences.Where(e => typeof(IImage).IsAssignableFrom(e.LeafType)).ToList();
            Images.Clear();

            foreach (IObjectReference reference in images)
            {
                // Each matching reference adds one entry, whatever TryGetObject returns for it.
                Images.Add(reference.TryGetObject<IImage>());
            }

            // The first selected image becomes the one to add, or null when nothing matched.
            Image = Images.FirstOrDefault();
            // Refresh re-reads all bound properties, which is how a change to IsEnabled reaches
            // the view.
            Refresh();
        }
    }
}
