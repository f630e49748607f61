/*
 * Builds the selectable item list for an image-picking flyout from the document's query cache. An
 * optional filter narrows the list, the remaining images are ordered by their representation
 * label, and one item is preselected. Setting ImageFilter to a different delegate invalidates the
 * items, and LoadItems rebuilds AllItems. The item matching Image is selected, or the first item
 * if Image is null. Every change to SelectedItem also raises a change notification for Image.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Caliburn.Micro;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;

    public sealed class SelectImageFlyoutViewModel : ItemSelectionFlyoutViewModelBase
    {
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Image to preselect on load; it is matched with ImageMetadata.AreEqual, not by reference.
        /// </summary>
        private IImage initializeImage;

        /// <summary>
        /// Null means every cached image is listed.
        /// </summary>
        private Func<IImage, bool> imageFilter;

        public SelectImageFlyoutViewModel(IDocumentContext documentContext)
            : this(documentContext, null)
        {
        }

        public SelectImageFlyoutViewModel(IDocumentContext documentContext, Func<IImage, bool> imageFilter)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            this.documentContext = documentContext;
            this.ImageFilter = imageFilter;

            // Listens to its own notifications so a SelectedItem change is re-announced as an
            // Image change.
            this.PropertyChanged += this.OnPropertyChanged;
        }

        /// <summary>
        /// Null when nothing is selected or the selected entity is not an IImage.
        /// </summary>
        public IImage SelectedImage => this.SelectedItem?.Entity as IImage;

        public IImage Image
        {
            get => this.initializeImage;
            set
            {
                if (this.initializeImage == value)
                {
                    return;
                }

                this.initializeImage = value;
                this.NotifyOfPropertyChange(nameof(this.Image));
            }
        }

        public Func<IImage, bool> ImageFilter
        {
            get => this.imageFilter;
            set
            {
                // Delegate equality compares target and method, so each CreateImageFilter call
                // returns a distinct closure and always triggers a reload, even with the same
                // argument.
                if (this.imageFilter != value)
                {
                    this.imageFilter = value;
                    this.InvalidateItems();
                }
            }
        }

        public static Func<IImage, bool> CreateImageFilter(IEnumerable<Type> types)
        {
            // Matches if any owner is an instance of any given type; an empty type list matches no
            // image.
            return image => image.Owners.Any(o => types.Any(t => t.IsInstanceOfType(o)));
        }

        public static Func<IImage, bool> CreateImageFilter(ImageKind imageKind)
        {
            return image => image.ImageKind == imageKind;
        }
        public static Func<IImage, bool> CreateImageFilter(ISetup setup)
        {
            return image => image.InstrumentSetup == setup;
        }

        public void ClearFilter()
        {
            this.ImageFilter = null;
        }

        protected override void LoadItems()
        {
            var items = new List<FlyoutTreeItem>();

            IEnumerable<Alrinor.Sprout.Dom.Imaging.Image> images = this.documentContext.QueryCache.Images;
            if (this.ImageFilter != null)
            {
                // The filter property is read lazily each time the query is enumerated, which
                // happens during the sort below.
                images = images.Where(image => this.ImageFilter(image));
            }

            using (var images1 = images.OrderBy(m => m.Representation().Label, NaturalStringComparer.DefaultInstance).GetEnumerator())
            {
                while (images1.MoveNext())
                {
                    var image = images1.Current;
                    items.Add(new FlyoutTreeItem(image));
                }
            }

            this.AllItems = items;

            // With no items, SelectedItem is left as it was.
            if (this.AllItems.Count == 0)
            {
                return;
            }

            if (this.initializeImage != null)
            {
                // If no item matches the initial image, SelectedItem becomes null rather than
                // falling back to the first item.
                this.SelectedItem = this.AllItems.FirstOrDefault(item => (item.Entity is IImage) && ImageMetadata.AreEqual((IImage)item.Entity, this.initializeImage));
            }
            else
            {
                this.SelectedItem = this.AllItems.FirstOrDefault();
            }
        }
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // string.Equals here is an ordinal comparison of the property name.
            if (string.Equals(e.PropertyName, nameof(this.SelectedItem)))
            {
                this.NotifyOfPropertyChange(nameof(this.Image));
            }
        }
    }
}
