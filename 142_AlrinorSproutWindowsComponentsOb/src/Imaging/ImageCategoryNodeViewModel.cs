/*
 * Serves as an image category node in the object inspector tree that also drives a detail pane: it
 * exposes a collection view over its children, tracks the selected child image node, and loads
 * that node's full image data only while detail is shown. The show-detail, show-preview and
 * row-height settings are read from and written to the shared ImagingViewSettingsCache instance,
 * so every such node sees the same values. Selecting a node, or turning detail on, queues
 * SetImageData on the UI thread, which fills ImageData inside a catalog read unit.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    internal sealed class ImageCategoryNodeViewModel : CategoryNodeViewModel, IContainsDetail
    {
        /// <summary>
        /// Created on the first read of ChildrenCollectionView and reused after that.
        /// </summary>
        private CollectionViewSource childrenCollection;
        private bool isUnAssigned;
        private NodeViewModel<ImageGridViewModel> selectedItem;

        /// <summary>
        /// Shorthand for the other constructor with canShowChildrenCount set to true.
        /// </summary>
        public ImageCategoryNodeViewModel(string id, string name, params string[] dataTemplateKeys) :
            this(id, name, true, dataTemplateKeys)
        {
        }

        public ImageCategoryNodeViewModel(string id, string name, bool canShowChildrenCount,
            params string[] dataTemplateKeys) : base(id, name, canShowChildrenCount, dataTemplateKeys)
        {
        }

        public ICollectionView ChildrenCollectionView
        {
            get
            {
                if (childrenCollection == null)
                {
                    // The source is bound once, on the first read.
                    childrenCollection = new CollectionViewSource {Source = this.Children.ChildrenView};
                }

                return childrenCollection.View;
            }
        }

        public bool IsUnAssigned
        {
            get => isUnAssigned;
            set
            {
                if (isUnAssigned == value)
                {
                    return;
                }

                isUnAssigned = value;
                // Raises a change for ChildrenCollectionView so that bindings re-read the view.
                this.NotifyOfPropertyChange(nameof(ChildrenCollectionView));
            }
        }

        public GridLength RowHeight
        {
            get
            {
                // Hidden detail collapses the row to zero, whatever height is stored.
                if (!ShowDetail)
                {
                    return new GridLength(0d);
                }

                // A stored 100 reads back as one star, and a stored 250 as 250 pixels. A real
                // pixel height of 100 therefore also reads back as star.
                if (MathPrecision.AlmostEqual(100d, this.ViewSettingsCache.RowHeight))
                {
                    return new GridLength(1d, GridUnitType.Star);
                }

                return new GridLength(this.ViewSettingsCache.RowHeight);
            }

            set
            {
                // A star value is stored as 100, which the getter reads back as the star row.
                double height = value.IsStar ? 100d : value.Value;
                // Skips writes that fall within MathPrecision's tolerance, so no notification is
                // raised for them.
                if (MathPrecision.AlmostEqual(this.ViewSettingsCache.RowHeight, height))
                {
                    return;
                }

                this.ViewSettingsCache.RowHeight = height;
                this.NotifyOfPropertyChange(nameof(RowHeight));
            }
        }

        public NodeViewModel<ImageGridViewModel> SelectedItem
        {
            get => selectedItem;
            set
            {
                if (value == selectedItem)
                {
                    return;
                }

                selectedItem = value;

                if (selectedItem != null)
                {
                    // The lambda reads the selectedItem field when it runs. If the selection
                    // changes or is cleared first, it loads the newer node or nothing.
                    Execute.OnUIThreadAsync(() => SetImageData(selectedItem));
                }

                this.NotifyOfPropertyChange(nameof(SelectedItem));
            }
        }

        public bool ShowDetail
        {
            get => ViewSettingsCache.ShowDetail;
            set
            {
                if (ViewSettingsCache.ShowDetail == value)
                {
                    return;
                }

                ViewSettingsCache.ShowDetail = value;
                this.NotifyOfPropertyChange(nameof(ShowDetail));
                // RowHeight is derived from ShowDetail, so it must be re-read too.
                this.NotifyOfPropertyChange(nameof(RowHeight));

                // SetImageData does nothing while detail is hidden, so turning detail on loads the
                // data it skipped.
                if (selectedItem != null && !selectedItem.Value.HasImageDataInitialized)
                {
                    Execute.OnUIThreadAsync(() => SetImageData(selectedItem));
                }
            }
        }

        public bool ShowPreview
        {
            get => ViewSettingsCache.ShowPreview;
            set
            {
                if (ViewSettingsCache.ShowPreview == value)
                {
                    return;
                }

                this.ViewSettingsCache.ShowPreview = value;
                this.NotifyOfPropertyChange(nameof(ShowPreview));
            }
        }

        public bool TogglePreviewWithoutMultipleDataTemplates => false;

        /// <summary>
        /// A single shared instance, so a change here affects every node that reads it.
        /// </summary>
        public ViewSettingsCache ViewSettingsCache => ImagingViewSettingsCache.Instance;


        /// <summary>
        /// Sets the field directly, so no image load is queued. Does nothing when nothing is
        /// selected.
        /// </summary>
        public void ClearSelection()
        {
            if (selectedItem != null)
            {
                selectedItem = null;
                this.NotifyOfPropertyChange(nameof(SelectedItem));
            }
        }

        private void SetImageData(NodeViewModel<ImageGridViewModel> nodeViewModel)
        {
            if (!ShowDetail)
            {
                return;
            }

            // HasImageDataInitialized stops an already loaded node from being fetched again.
            if (nodeViewModel?.Value == null || nodeViewModel.Value.HasImageDataInitialized)
            {
                return;
            }

            var image = nodeViewModel.Value.Image;

            if (image == null)
            {
                return;
            }

            // The catalog is cast to ICatalogOperationUnitProvider, and the read unit is disposed
            // as soon as the fetch ends.
            using (var catalogOperationUnit = ((ICatalogOperationUnitProvider)nodeViewModel.Value.Context.DocumentContext.Catalog).BeginRead())
            {
                // Falls back to the thumbnail when the full image can't be read.
                nodeViewModel.Value.ImageData =
                    image.TryGetImage(catalogOperationUnit, out var imageData) ? imageData : image.Thumbnail;
            }
        }
    }
}
