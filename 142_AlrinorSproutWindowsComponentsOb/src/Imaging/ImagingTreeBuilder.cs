using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    /// <summary>
    ///     Rebuilds the "Imaging" tree tab.
    /// </summary>
    internal sealed partial class ImagingTreeBuilder : TreeBuilderBase
    {
        /// <summary>
        ///     The view model for the category containing all images from all <see cref="Image" /> instances that neither belong to an
        ///     <see cref="ImageCategory.Scan" /> nor to an <see cref="ImageCategory.Geometry" />.
        /// </summary>
        private readonly CategoryNodeViewModel notAssignedImagesNodeViewModel;

        /// <summary>
        ///     The view model for the category containing all images from all <see cref="Image" /> instances that do belong to an
        ///     <see cref="ImageCategory.Scan" />.
        /// </summary>
        private readonly CategoryNodeViewModel scanImagesCategoryNodeViewModel;

        /// <summary>
        ///     The view model for the category containing all images from all <see cref="Image" /> instances that do belong to a
        ///     TPS setup.
        /// </summary>
        private readonly CategoryNodeViewModel tpsSetupImagesNodeViewModel;

        /// <summary>
        ///     A dictionary containing <see cref="ImageGridViewModel" /> instances mapped by a key string.
        /// </summary>
        private readonly ConcurrentDictionary<string, ImageGridViewModel> imageViewModels = new ConcurrentDictionary<string, ImageGridViewModel>();

        /// <summary>
        ///     The view model for the category containing all panorama images.
        /// </summary>
        private readonly CategoryNodeViewModel panoramasImagesNodeViewModel;

        /// <summary>
        ///     The view model for the category containing all <see cref="Image" /> instances.
        /// </summary>
        private readonly CategoryNodeViewModel allImagesNodeViewModel;

        /// <summary>
        ///     The view model for the category containing all images from all <see cref="Image" /> instances that have a non
        ///     <see cref="GeoReferencing" />.
        /// </summary>
        private readonly CategoryNodeViewModel georeferencedImagesNodeViewModel;

        /// <summary>
        ///     The view model for the category containing all images from all <see cref="Image" /> instances that do belong to an
        ///     <see cref="ImageCategory.Geometry" />.
        /// </summary>
        private readonly CategoryNodeViewModel geometryImagesNodeViewModel;

        /// <summary>
        ///     The view model for the category containing all <see cref="ImageGroup" /> instances.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> imageGroupsNodeViewModel;

        /// <summary>
        ///     The view model for the category containing all linked and unlinked of <see cref="Image" /> instances.
        /// </summary>
        private readonly CategoryContainerNodeViewModel linkedUnlinkedCategory;

        /// <summary>
        ///     The view model for the category containing all <see cref="Mvs.Project" /> instances.
        /// </summary>
        private readonly MvsProcessingNodeViewModel<BaseViewModel> mvsProcessingNodeViewModel;

        /// <summary>
        /// Each root has its own lock object, so clearing one root does not block work on another.
        /// OnClear takes these locks one after another and never holds two at once.
        /// </summary>
        private readonly object allImagesRootSync = new object();
        private readonly object georeferencedRootSync = new object();
        private readonly object imageGroupsRootSync = new object();
        private readonly object linkedUnlinkedRootSync = new object();
        private readonly object mvsProcessingResultsRootSync = new object();
        private readonly object panoramasRootSync = new object();
        private readonly object tpsSetupImagesRootSync = new object();

        /// <summary>
        ///     Initializes a new instance of the <see cref="ImagingTreeBuilder" /> class.
        /// </summary>
        public ImagingTreeBuilder()
        {
            // Each root container wraps exactly one node view model created here. The fields and
            // properties are readonly and get-only, so these nodes live as long as the builder,
            // and rebuilds only replace their children.
            this.allImagesNodeViewModel = new ImageCategoryNodeViewModel(nameof(this.AllImagesRoot), Resources.Inspector_Imaging_All_Images, ControlImagePaths.AllImages, ControlImagePaths.AllImages);
            this.AllImagesRoot = new RootContainerViewModel(this.allImagesNodeViewModel);

            // Image groups use a plain node with a BaseViewModel caption instead of an image
            // category node.
            this.imageGroupsNodeViewModel = new NodeViewModel<BaseViewModel>(nameof(this.ImageGroupsRoot), new BaseViewModel(Resources.Inspector_Imaging_ImageGroups), ControlImagePaths.Segment3D);
            this.ImageGroupsRoot = new RootContainerViewModel(this.imageGroupsNodeViewModel);

            this.geometryImagesNodeViewModel = new ImageCategoryNodeViewModel(nameof(this.GeoreferencedImagesRoot), Resources.Inspector_Imaging_Geometry_Images, ControlImagePaths.SketchVersa, ControlImagePaths.AllImages);
            this.scanImagesCategoryNodeViewModel = new ImageCategoryNodeViewModel(nameof(this.scanImagesCategoryNodeViewModel), Resources.Inspector_Imaging_Scan_Images, ControlImagePaths.TS50Versa, ControlImagePaths.AllImages);
            // IsNotAssignedCategory marks this node as the category for images belonging to
            // neither a scan nor a geometry.
            this.notAssignedImagesNodeViewModel = new ImageCategoryNodeViewModel(nameof(this.MvsProcessingResultsRoot), Resources.Inspector_Imaging_Not_Assigned_Images, ControlImagePaths.PictureQuestionMark, ControlImagePaths.AllImages)
            {
                IsUnAssigned = true
            };

            // The linked/unlinked root wraps a container of categories rather than a single image
            // category.
            this.linkedUnlinkedCategory = new CategoryContainerNodeViewModel(nameof(this.LinkedAndUnlinkedImagesRoot), Resources.Inspector_ImagingTab_LinkedAndUnlinkedImages, ControlImagePaths.HardwareRtkBase);

            // The container is filled once here and holds the scan, geometry and not-assigned
            // nodes in this order. Only their contents change on rebuild.
            this.linkedUnlinkedCategory.Children.AddRange(new[]
            {
                this.scanImagesCategoryNodeViewModel,
                this.geometryImagesNodeViewModel,
                this.notAssignedImagesNodeViewModel
            });

            this.LinkedAndUnlinkedImagesRoot = new RootContainerViewModel(this.linkedUnlinkedCategory, false);

            this.panoramasImagesNodeViewModel = new ImageCategoryNodeViewModel(nameof(this.TPSSetupsImagesRoot), Resources.Inspector_Imaging_Panoramas, ControlImagePaths.Panorama, ControlImagePaths.AllImages);
            this.PanoramasRoot = new RootContainerViewModel(this.panoramasImagesNodeViewModel, false);

            this.georeferencedImagesNodeViewModel = new ImageCategoryNodeViewModel(nameof(this.PanoramasRoot), Resources.Inspector_Imaging_Georeferenced_Images, ControlImagePaths.Panorama, ControlImagePaths.AllImages);
            this.GeoreferencedImagesRoot = new RootContainerViewModel(this.georeferencedImagesNodeViewModel);

            // Unlike the other image categories, this one is created without a second image path.
            this.tpsSetupImagesNodeViewModel = new ImageCategoryNodeViewModel(nameof(this.tpsSetupImagesNodeViewModel), Resources.Inspector_Imaging_TPS_Setup_Images, ControlImagePaths.CS20Versa);
            this.TPSSetupsImagesRoot = new RootContainerViewModel(this.tpsSetupImagesNodeViewModel, false);

            // MVS processing results use a dedicated node type; OnClear resets its nested children
            // view as well as its children.
            this.mvsProcessingNodeViewModel = new MvsProcessingNodeViewModel<BaseViewModel>(nameof(this.mvsProcessingNodeViewModel), new BaseViewModel(Resources.Inspector_Imaging_Mvs_Processing_Results), ControlImagePaths.MvsProcessing);
            this.MvsProcessingResultsRoot = new RootContainerViewModel(this.mvsProcessingNodeViewModel);
        }

        /// <summary>
        ///     Gets the view model containing all <see cref="Image" />s.
        /// </summary>
        public RootContainerViewModel AllImagesRoot { get; }

        /// <summary>
        ///     Gets the view model containing all <see cref="Image" />s that do have a non <see cref="GeoReferencing" />.
        /// </summary>
        public RootContainerViewModel GeoreferencedImagesRoot { get; }

        /// <summary>
        ///     Gets the view model containing all <see cref="ImageGroup" /> instances.
        /// </summary>
        public RootContainerViewModel ImageGroupsRoot { get; }

        /// <summary>
        ///     Gets the view model containing all linked and unlinked <see cref="Image" />s.
        /// </summary>
        public RootContainerViewModel LinkedAndUnlinkedImagesRoot { get; }

        /// <summary>
        ///     Gets the view model containing all <see cref="Image" />s that do have been used for <see cref="Mvs.Project" /> creation.
        /// </summary>
        public RootContainerViewModel MvsProcessingResultsRoot { get; }

        /// <summary>
        ///     Gets the view model containing all <see cref="Image" />s that do belong to <see cref="ImageCategory.Panorama" />.
        /// </summary>
        public RootContainerViewModel PanoramasRoot { get; }

        /// <summary>
        ///     Gets the view model containing all <see cref="Image" />s that do belong to a <see cref="TPSSetup" />.
        /// </summary>
        public RootContainerViewModel TPSSetupsImagesRoot { get; }

        /// <summary>
        ///     Gets all roots.
        /// </summary>
        internal IEnumerable<RootContainerViewModel> Roots
        {
            // Every enumeration of Roots yields the same seven roots in this fixed order.
            get
            {
                yield return this.AllImagesRoot;
                yield return this.GeoreferencedImagesRoot;
                yield return this.ImageGroupsRoot;
                yield return this.LinkedAndUnlinkedImagesRoot;
                yield return this.MvsProcessingResultsRoot;
                yield return this.PanoramasRoot;
                yield return this.TPSSetupsImagesRoot;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the tree has to be rebuilt if the model changed.
        /// </summary>
        /// <param name="model">A <see cref="ModelChangedEventArgs" /> instance containing the event data.</param>
        /// <returns><c>true</c> if the model did change in a relevant way for the inspector; else, <c>false</c>.</returns>
        internal override bool HasChanges(ModelChangedEventArgs model)
        {
            // The base check runs first and the other checks are skipped once any of them is true.
            // Every other check casts the argument to PersistenceCatalogEventArgs, so any other
            // event type reaching this point throws InvalidCastException. A rebuild is requested
            // when images, scans, surfaces, GNSS chains, technical points or image groups change,
            // because the imaging categories are derived from these types.
            return base.HasChanges(model) || ((PersistenceCatalogEventArgs)model).AnyChangesOfType<Image>() || ((PersistenceCatalogEventArgs)model).AnyChangesOfType<Scan>() || ((PersistenceCatalogEventArgs)model).AnyChangesOfType<Surface>() || ((PersistenceCatalogEventArgs)model).AnyChangesOfType<GNSSChain>() || ((PersistenceCatalogEventArgs)model).AnyChangesOfType<TechnicalPoint>() || ((PersistenceCatalogEventArgs)model).AnyChangesOfType<ImageGroup>();
        }

        /// <summary>
        ///     Clears all relevant collections.
        /// </summary>
        protected override void OnClear()
        {
            lock (this.allImagesRootSync)
            {
                // The image view model dictionary is cleared under the same lock as the all-images
                // children. This keeps the dictionary and the all-images node emptied together.
                this.imageViewModels.Clear();
                this.allImagesNodeViewModel.Children.Clear(true, true);
            }

            lock (this.imageGroupsRootSync)
            {
                this.imageGroupsNodeViewModel.Children.Clear(true, true);
            }

            // The three category nodes of the linked/unlinked container are cleared one by one.
            // The container itself is not cleared, so it keeps these three nodes as its fixed
            // children across rebuilds.
            lock (this.linkedUnlinkedRootSync)
            {
                this.geometryImagesNodeViewModel.Children.Clear(true, true);
                this.scanImagesCategoryNodeViewModel.Children.Clear(true, true);
                this.notAssignedImagesNodeViewModel.Children.Clear(true, true);
            }

            lock (this.panoramasRootSync)
            {
                this.panoramasImagesNodeViewModel.Children.Clear(true, true);
            }

            lock (this.georeferencedRootSync)
            {
                this.georeferencedImagesNodeViewModel.Children.Clear(true, true);
            }

            lock (this.tpsSetupImagesRootSync)
            {
                this.tpsSetupImagesNodeViewModel.Children.Clear(true, true);
            }

            lock (this.mvsProcessingResultsRootSync)
            {
                this.mvsProcessingNodeViewModel.Children.Clear(true, true);
                // The nested view is reset together with the children, so no view remains over the
                // results that were just removed.
                this.mvsProcessingNodeViewModel.NestedChildrenView = null;
            }
        }

        /// <summary>
        ///     Builds all trees containing the data of the specified <see paramref="vmContext" />.
        /// </summary>
        /// <param name="vmContext">A <see cref="DomainItemViewModelContext" /> instance providing the basic for the tree built.</param>
        /// <param name="cancellationToken">A cancellation token to abort the creation process.</param>
        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            // Clearing first means the parallel tasks below always fill empty child collections.
            // Without it, a rebuild would add nodes on top of the previous ones.
            this.Clear();

            // Cancellation is checked after clearing and before any task starts. A cancelled
            // request therefore leaves the tree empty rather than half-built.
            cancellationToken.ThrowIfCancellationRequested();

            // Each task fills a different node, so the tasks can run in parallel without sharing a
            // child collection. The same cancellation token is passed both to the task manager and
            // to every Create call, so both can observe an abort.
#if OTHER_DOMAIN_VERSION // the category nodes' Create is in no part (the imaging tree-creation pieces .2-.8 are another generation, left out)
            TreeBuilderTaskManager.RunTasks(cancellationToken,
            () => this.allImagesNodeViewModel.Create(vmContext, cancellationToken),
            () => this.geometryImagesNodeViewModel.Create(vmContext, cancellationToken),
            () => this.georeferencedImagesNodeViewModel.Create(vmContext, cancellationToken),
            () => this.notAssignedImagesNodeViewModel.Create(vmContext, cancellationToken),
            () => this.panoramasImagesNodeViewModel.Create(vmContext, cancellationToken),
            () => this.scanImagesCategoryNodeViewModel.Create(vmContext, cancellationToken),
            () => this.tpsSetupImagesNodeViewModel.Create(vmContext, cancellationToken),
            () => this.mvsProcessingNodeViewModel.Create(vmContext, cancellationToken));
#endif
        }
    }
}
