/*
 * Builds the image trees for the Object Inspector. A single imaging category node is placed under
 * two root containers, one for georeferenced images and one for all images, so filling that node
 * fills both trees at once. CreateTrees passes the category's child collection and the
 * cancellation token to ImageGridContainerDataTemplateGenerator, then raises TreeCreatedOrUpdated.
 * UpdateTrees ignores what changed and runs CreateTrees again. Clear empties the shared category's
 * children, which empties both trees together.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.Services;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Images
{
    internal sealed class ImagesTreeBuilder : ITreeBuilder
    {
        private readonly NodeViewModel<BaseViewModel> _geOreferencedImagesGridRoot;
        private readonly RootContainerViewModel _geoReferencedImagesTreeRoot;
        private readonly object _geoReferencedImagesTreeRootLock;
        private readonly NodeViewModel<BaseViewModel> _imagesGridRoot;
        private readonly RootContainerViewModel _imagesTreeRoot;
        private readonly object _imagesTreeRootLock;
        private readonly NodeViewModel<CategoryViewModel> _imagingCategoryNodeModel;
        /// <summary>
        /// Raised with an empty EventArgs on the thread that called CreateTrees, once the generator
        /// has returned.
        /// </summary>
        public event EventHandler TreeCreatedOrUpdated;

        public ImagesTreeBuilder()
        {
            _geoReferencedImagesTreeRootLock = new object();
            _imagesTreeRootLock = new object();
            _geOreferencedImagesGridRoot = new NodeViewModel<BaseViewModel>(null);
            _imagesGridRoot = new NodeViewModel<BaseViewModel>(null);
            _geoReferencedImagesTreeRoot = new RootContainerViewModel();
            _imagesTreeRoot = new RootContainerViewModel();

            // category node, will hold all image group nodes
            var categoryViewModel =
                new ImagingCategoryItemViewModel(new EntityRepresentation
                {
                    Icon = @"/Alrinor.Sprout.Windows.Components.ObjectInspector;component/Resources/Image_16x16.png",
                    Name = Language.ViewModel_GenericImageViewModel_ImageViewModel_CategoryHeader,
                    ParentDataTemplateKeys = new[] {"MctCategoryDataTemplate", "OiCategoryDataTemplate"}
                })
                {
                    // This initializer runs after the constructor, while _dataTemplateKey is still
                    // null, so the value is accepted. Because that setter keeps its first non-null
                    // value, any later assignment of DataTemplateKey on this node is ignored.
                    DataTemplateKey = "ImageCategoryDataTemplate"
                };
            _imagingCategoryNodeModel = new NodeViewModel<CategoryViewModel>(categoryViewModel);

            // The same node instance goes under both roots, so any change to its ChildNodes
            // appears in both trees.
            _geoReferencedImagesTreeRoot.ChildNodes.Add(_imagingCategoryNodeModel);
            _imagesTreeRoot.ChildNodes.Add(_imagingCategoryNodeModel);
        }

        public RootContainerViewModel GeoReferencedImagesTreeRoot => _geoReferencedImagesTreeRoot;

        public RootContainerViewModel ImagesTreeRoot => _imagesTreeRoot;

        /// <summary>
        ///     Clears all trees
        /// </summary>
        public void Clear()
        {
            // The roots keep the category node itself, and only its children are removed. Because
            // the node is shared, this one call empties both trees.
            _imagingCategoryNodeModel.ChildNodes.Clear();
        }

        /// <summary>
        /// Creates all trees
        /// </summary>
        /// <param name="cancellationToken">Provides support for cancellation</param>
        public void CreateTrees(CancellationToken cancellationToken)
        {
            // Whatever the generator adds to this collection shows up under both roots through the
            // shared category node.
            ImageGridContainerDataTemplateGenerator.Execute(_imagingCategoryNodeModel.ChildNodes, cancellationToken);

            // raise event
            if (TreeCreatedOrUpdated != null)
            {
                TreeCreatedOrUpdated(this, new EventArgs());
            }
        }

        /// <summary>
        /// Updates the trees for image grid. Currently this causes total rebuild of the trees.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="modelChanged">The model changed.</param>
        public void UpdateTrees(CancellationToken cancellationToken, ModelChangedEventArgs modelChanged)
        {
            // modelChanged is not read here, so every model change leads to a full rebuild through
            // CreateTrees and raises TreeCreatedOrUpdated again.
            CreateTrees(cancellationToken);
        }

        private static void CreateOrUpdateSimpleImageNodes(object lockObject,
                                                           IEnumerable<NodeViewModel> imageNodes)
        {
            lock (lockObject)
            {
            }
        }
    }
}
