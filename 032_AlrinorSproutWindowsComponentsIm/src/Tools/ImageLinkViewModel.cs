namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Imaging;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Imaging;
    using Alrinor.Sprout.Windows.Components.Imaging.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using NLog;

    /// <summary>
    /// This ViewModel is used in Properties Tab to manage linking and unlinking of images to points, lines and areas.
    /// </summary>
    /// <seealso cref="Caliburn.Micro.Screen" />
    public sealed class ImageLinkViewModel : Screen
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private static readonly Lazy<TechnicalPointByRoleComparer> PointRoleComparerField = new Lazy<TechnicalPointByRoleComparer>();
        private readonly IDictionary<string, NodeViewModel<IDomainItemViewModel>> allItems = new Dictionary<string, NodeViewModel<IDomainItemViewModel>>();
        private readonly IDocumentContext documentContext;
        private readonly List<IEntity> owners = new List<IEntity>();
        private readonly Type ownerType;
        private readonly IImage mg;
        private readonly DomainItemViewModelContext viewModelContext;
        private byte[] imageData;
        private List<NodeViewModel<IDomainItemViewModel>> items;
        private bool pageFinished;
        private string searchText;
        private object selectedItem;

        /// <summary>
        /// Constructor for ImagingLinkViewModel
        /// </summary>
        /// <param name="documentContext">To get current viewModel context</param>
        /// <param name="image">ViewModel of the image</param>
        /// <param name="type">Owner type</param>
        /// <exception cref="ArgumentException"> This execption is thrown if owner type is neither point nor line nor area</exception>
        public ImageLinkViewModel(IDocumentContext documentContext, IImage image, Type type)
        {
            this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
            if (image is null)
            {
                throw new ArgumentNullException(nameof(image));
            }

            // Only TechnicalPoint and FeatureEntity are accepted as owner types, and an exact type
            // match is required, so subclasses are rejected here.
            if (type != typeof(TechnicalPoint) && type != typeof(FeatureEntity))
            {
                Logger.Warn("Type {0} is currently not implemented", type);
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Type {0} is currently not implemented", type), nameof(type));
            }

            viewModelContext = documentContext.ToViewModelContext();
            mg = image;
            // owners is a working copy of the image's current owners. Links are toggled here until
            // OnFinalize writes the difference back.
            owners.AddRange(Image.Owners);
            ownerType = type;
            DisplayName = Resources.Imaging_Link_Image_Name;
        }

        /// <summary>
        /// Gets the assign/Unassign button text
        /// </summary>
        public string AssignUnAssignButtonText
        {
            get
            {
                NodeViewModel<IDomainItemViewModel> nodevm = SelectedItem as NodeViewModel<IDomainItemViewModel>;
                // An enabled node is not linked yet, so the button offers Assign. No selection, or
                // a disabled node, shows Unassign.
                if (nodevm != null && nodevm.IsEnabled)
                {
                    return Resources.Imaging_Link_Image_Assign;
                }

                return Resources.Imaging_Link_Image_Unassign;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance CanOnAssign value is true or false.
        /// </summary>
        public bool CanOnAssign
        {
            get { return SelectedItem != null; }
        }

        /// <summary>
        /// Gets Header of a ImagingLinkViewModel
        /// </summary>
        public string Header
        {
            get { return Resources.Imaging_Link_Image_Name; }
        }

        /// <summary>
        /// Gets Image of a ImagingLinkViewModel
        /// </summary>
        /// <remarks>
        /// Image is Model
        /// </remarks>
        public IImage Image
        {
            get
            {
                return mg;
            }
        }

        /// <summary>
        /// Gets ImageData of a ImagingLinkViewModel
        /// </summary>
        /// <remarks>
        /// ImageData is bytearray which is dependency of Image.
        /// </remarks>
        public byte[] ImageData
        {
            get
            {
                // The loaded image data wins, and the thumbnail is only the fallback until
                // LoadItems has read it.
                return imageData ?? Image.Thumbnail;
            }
        }

        /// <summary>
        /// Gets or sets Items belonging to this view of a ImagingLinkViewModel
        /// </summary>
        public List<NodeViewModel<IDomainItemViewModel>> Items
        {
            get
            {
                return items;
            }

            private set
            {
                items = value;
                NotifyOfPropertyChange(() => Items);
            }
        }

        /// <summary>
        /// Gets OwnerTypeLabel which is Image Tab Header of a ImagingLinkViewModel
        /// </summary>
        public string OwnerTypeLabel
        {
            get
            {
                if (ownerType == typeof(TechnicalPoint))
                {
                    return Resources.ImagingTab_ImageGroup_Image_Points;
                }

                if (ownerType == typeof(FeatureEntity))
                {
                    return Resources.ImagingTab_ImageGroup_Image_LinesAreas;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Gets or sets a value indicating whether a page action finished
        /// </summary>
        public bool PageFinished
        {
            get { return this.pageFinished; }
            set
            {
                this.pageFinished = value;
                this.NotifyOfPropertyChange(() => this.PageFinished);
            }
        }

        /// <summary>
        /// Gets or sets SearchText which denpends on the key, which is typed into search text box.
        /// </summary>
        public string SearchText
        {
            get { return searchText; }
            set
            {
                // Setting the same text raises no notification.
                if (string.Equals(searchText, value))
                {
                    return;
                }

                searchText = value;
                NotifyOfPropertyChange(() => SearchText);
            }
        }

        /// <summary>
        /// Gets the domain entity currently selected in the entity tree, if exists -- null otherwise.
        /// </summary>
        public IDomainObject SelectedEntity
        {
            get
            {
                if (SelectedItem is NodeViewModel<IDomainItemViewModel> nodevm)
                {
                    return nodevm.Value.DomainObject;
                }

                return null;
            }
        }

        /// <summary>
        /// SelectedItem denpends of the Items(Node in a treeview) is selected
        /// </summary>
        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value == selectedItem)
                {
                    return;
                }

                selectedItem = value;
                NotifyOfPropertyChange(() => SelectedItem);
                // SelectedEntity, the button text and CanOnAssign all derive from the selection,
                // so they are notified together with it.
                NotifyOfPropertyChange(() => SelectedEntity);
                NotifyOfPropertyChange(() => AssignUnAssignButtonText);
                NotifyOfPropertyChange(() => CanOnAssign);
            }
        }

        /// <summary>
        /// This methods is called when ImageLink screen is called to link an image to a owner.
        /// </summary>
        public void OnAssign()
        {
            NodeViewModel<IDomainItemViewModel> nodevm = SelectedItem as NodeViewModel<IDomainItemViewModel>;
            if (nodevm is null)
            {
                return;
            }

            if (SelectedEntity is null)
            {
                return;
            }

            var entity = SelectedEntity.Entity();
            if (entity is null)
            {
                return;
            }

            // A selected entity that is already in the working list gets unlinked, and any other
            // entity gets linked. IsEnabled on the node tracks this, so an enabled node means "can
            // be assigned".
            if (owners.Any(item => item.IsIdentical(entity)))
            {
                // RemoveAll drops every identical entry, so duplicates in the working list cannot
                // survive an unlink.
                bool Match(IEntity item) => item.IsIdentical(entity);

                owners.RemoveAll(Match);
                nodevm.IsEnabled = true;
            }
            else
            {
                owners.Add(SelectedEntity.Entity());
                nodevm.IsEnabled = false;
            }

            // PageFinished is true when the working list differs from the image's saved owners:
            // any entry not already an owner means an addition; otherwise a differing count means
            // a removal. Example: saved owners {A, B}; unlinking B leaves {A}, with no new entries
            // but 1 != 2, so true; linking B again restores 2 == 2 and false.
            pageFinished = owners.Any(item => !IsOwner(item))
                ? true
                : owners.Count != Image.Owners.Count;
            NotifyOfPropertyChange(() => PageFinished);
            NotifyOfPropertyChange(() => Items);
            NotifyOfPropertyChange(() => SelectedItem);
            NotifyOfPropertyChange(() => AssignUnAssignButtonText);
        }

        /// <summary>
        /// When user clicks cancel this event will fired to close the screen.
        /// </summary>
        public void OnCancel()
        {
            this.CloseScreen(false);
        }

        /// <summary>
        /// This method is call when ImageLinkScreen is Finalized.
        /// This  operation is done as a step to save the image links.
        /// Every time this event is generated, a new operation is created. This operation
        /// is executed on top of operation stack.
        /// The addOwners and removeOwners operations are executed.
        /// </summary>
        public void OnFinalize()
        {
            // Without an image there is nothing to save, so the screen closes without an
            // operation.
            if (Image == null)
            {
                this.CloseScreen(false);
                return;
            }

            var entityViewModel = EntityViewModel.TryBoxEntityAware<ImageViewModel>(Image);
            // Removals are computed against the image's saved owners, and every saved owner absent
            // from the working list is removed. This has to run before AddOwners, because the
            // working list still holds the kept owners, which get passed to AddOwners again.
            var removedEntities = Image.Owners.Where(this.IsRemovedOwner);
            foreach (var e in removedEntities)
            {
                entityViewModel.RemoveOwner(e);
            }

            entityViewModel.AddOwners(owners.Select(o => entityViewModel.TryBoxAdditional(o)));

            // The entity view model is committed before the modify operation is built from it, so
            // the operation carries the new owner set.
            entityViewModel.Commit();

            // Each finalize pushes one modify operation onto the history, so all link and unlink
            // changes made in this screen become a single undoable step.
            var operation = (Operation)Operation.Factory.NewModifyOperation(entityViewModel);
            documentContext.Catalog.History.Do(operation, OnOperationSucceeded, OperationNotificationOptions.InvokeOnUIThread);
            this.CloseScreen(false);
        }

        /// <summary>
        /// Used to filter the Items belonging to image when user typed a key into search text box.
        /// </summary>
        public void UpdateFilter()
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                // An empty or null search shows every candidate. Otherwise the dictionary key
                // (point id or feature name) is matched as a case-insensitive substring.
                Items = allItems.Values.ToList();
            }
            else
            {
                var filteredItems = from item in this.allItems
                                    where item.Key.Contains(SearchText, StringComparison.InvariantCultureIgnoreCase)
                                    select item.Value;
                Items = filteredItems.ToList();
            }
        }

        /// <summary>
        /// This method is called when this ViewModel is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Candidates are rebuilt on every activation, so they reflect the current cache and
            // the saved owners.
            LoadItems(ownerType);
        }

        private NodeViewModel<IDomainItemViewModel> CreateNodeViewModel(IAbstractPoint abstractPoint, IDictionary<IAbstractPoint, ISet<TechnicalPoint>> abstractPointToTechnicalPoints)
        {
            // The indexer assumes the point was taken from this same dictionary's keys; a point
            // that isn't a key would throw.
            var technicalPoints = abstractPointToTechnicalPoints[abstractPoint];
            // An abstract point without technical points yields no node, and LoadItems skips null
            // nodes.
            if (technicalPoints.Count <= 0)
            {
                return null;
            }

            if (technicalPoints.Count <= 1)
            {
                return CreateNodeViewModel(technicalPoints.First());
            }

            // With several technical points, the points are ordered by role. The first becomes the
            // parent node, and the full ordered set, including that first point, is added again as
            // its children.
            var techPoints = technicalPoints.OrderBy(tp => (ITechnicalPoint)tp, PointRoleComparerField.Value);
            var result = CreateNodeViewModel(techPoints.FirstOrDefault());
            result.Children.AddRange(techPoints.Select(CreateNodeViewModel).WhereNotNull());
            return result;
        }

        private NodeViewModel<IDomainItemViewModel> CreateNodeViewModel(TechnicalPoint technicalPoint)
        {
            // The node starts disabled when the point is already a saved owner of the image, which
            // makes the button offer Unassign.
            var nodevm = new NodeViewModel<IDomainItemViewModel>(technicalPoint.Id(), new DomainItemViewModel(viewModelContext, technicalPoint, technicalPoint.Representation(documentContext.Perspective), technicalPoint.PointRole.GetTranslation(), DateTime.MinValue));

            nodevm.IsEnabled = !IsOwner(technicalPoint);
            return nodevm;
        }

        private NodeViewModel<IDomainItemViewModel> CreateNodeViewModel(FeatureEntity featureEntity)
        {
            // Features without a FeatureId are left out of the list.
            if (string.IsNullOrEmpty(featureEntity?.FeatureId))
            {
                return null;
            }

            var nodevm = new NodeViewModel<IDomainItemViewModel>(featureEntity.Id(), new DomainItemViewModel(viewModelContext, featureEntity, featureEntity.Representation(documentContext.Perspective), featureEntity.FeatureId, DateTime.MinValue));

            nodevm.IsEnabled = !IsOwner(featureEntity);
            return nodevm;
        }

        private bool IsOwner(IMetadataProvider entity)
        {
            if (entity is null)
            {
                return false;
            }

            // IsOwner checks the image's saved owners, not the working list in owners.
            bool Match(IEntity owner) => owner.IsIdentical(entity);

            return Image?.Owners.Any(Match) == true;
        }

        private bool IsRemovedOwner(IMetadataProvider entity)
        {
            bool Match(IEntity owner) => owner.IsIdentical(entity);
            return Image != null && entity != null && !owners.Any(Match);
        }

        private void LoadItems(Type type)
        {
            allItems.Clear();
            // In the designer no document data is queried and the list stays empty.
            if (Execute.InDesignMode)
            {
                return;
            }

            using (var uow = documentContext.Catalog.BeginRead())
            {
                // Loading the image data needs a read unit of work. If no data comes back, the
                // candidate list stays empty, and only the filter runs.
                if (!Image.TryGetImage(uow, out imageData))
                {
                    Logger.Info("Image Thumbnail not available for {Image}", Image);
                }
            }

            if (imageData != null)
            {
                if (typeof(TechnicalPoint).IsAssignableFrom(type))
                {
                    // Points are keyed and sorted by PointId and points without an id are skipped.
                    // TryAdd keeps the first node for a repeated key.
                    var abstractPointToTechniquePoints = documentContext.QueryCache.AbstractPointToLibraryTechnicalPoints;
                    IEnumerable<IAbstractPoint> abstractPoints = abstractPointToTechniquePoints.Keys
                        .Where(ap => !string.IsNullOrEmpty(ap.PointId))
                        .OrderBy(ap => ap.PointId);
                    foreach (var abstractPoint in abstractPoints)
                    {
                        var nodevm = CreateNodeViewModel(abstractPoint, abstractPointToTechniquePoints);
                        if (nodevm != null)
                        {
                            allItems.TryAdd(abstractPoint.PointId, nodevm);
                        }
                    }
                }
                else if (typeof(FeatureEntity).IsAssignableFrom(type))
                {
                    // Areas and lines are listed together in one sequence sorted by FeatureId,
                    // keyed by the node name; a repeated name keeps only the first node.
                    IEnumerable<FeatureEntity> features = documentContext.QueryCache.LibraryAreas.AsEnumerable<FeatureEntity>()
                        .Concat(documentContext.QueryCache.LibraryLines)
                        .OrderBy(f => f.FeatureId);
                    foreach (var feature in features)
                    {
                        var nodevm = CreateNodeViewModel(feature);
                        if (nodevm != null)
                        {
                            allItems.TryAdd(nodevm.Value.Name, nodevm);
                        }
                    }
                }
            }

            UpdateFilter();
        }

        private void OnOperationSucceeded(IOperation o)
        {
            // Selection is only attempted when the completed operation is an Operation with a
            // context. Any other result is ignored.
            if (!(o is Operation operation && operation.Context is { }))
            {
                return;
            }

            // Selecting somthing in the list is necessary to generate an entity change event
            // The entity change event is necessary to trigger the query of the property browser (e.g. label) and the visualization
            documentContext.SelectionManager.Select(this, new Windows.Components.Contracts.SelectedItem(ObjectReference.Create(operation.Context.Entity)));
        }
    }
}
