using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    /// This classes represents the Cscs model tab.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels.CoordinateSystemManagerBaseTabViewModel" />
    public class CscsModelsTabViewModel : CoordinateSystemManagerBaseTabViewModel
    {
        private readonly NodeViewModel<IBaseViewModel> cscsModelsNode;
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CscsModelsTabViewModel"/> class.
        /// </summary>
        /// <param name="coordinateSystemManagerContext">The Context.</param>
        internal CscsModelsTabViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            :
            base(coordinateSystemManagerContext)
        {
            // This single collection node is the parent of every model node that CreateNodes and
            // Reload add or remove.
            this.cscsModelsNode = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.CsysManager_Inspector_CscsModelsTab_Title), "Collection");
            this.NavigationTreeItems.Add(this.cscsModelsNode);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance can delete.
        /// </summary>
        /// <value><c>true</c> if this instance can delete; otherwise, <c>false</c>.</value>
        public override bool CanDelete
        {
            get
            {
                List<ICscsModel> selectedCscsModels =
                    this.CoordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<ICscsModel>().ToList();
                // With no models selected, and when the selection holds only other entity types,
                // nothing can be deleted.
                if (selectedCscsModels.Count > 0)
                {
                    var queryCache = this.CoordinateSystemManagerContext.Perspective.QueryCache;
                    // True as soon as one selected model is used by no transformation set, even if
                    // other selected models are still in use. The indexer must return a set for
                    // every selected model, otherwise the lookup fails.
                    return selectedCscsModels.Any(cscsModel => queryCache.CscsModelToTransformationSets[cscsModel].Count == 0);
                }

                return false;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clear all added Cscs models.
        /// </summary>
        /// <param name="destroy">Indicates if the nodes should be destroyed.</param>
        /// <param name="syncUpdate">Sync Update node representation</param>
        public override void Clear(bool destroy, bool syncUpdate)
        {
            // Only the model nodes are cleared. The collection node stays in NavigationTreeItems
            // so that it can be filled again.
            this.cscsModelsNode.Children.Clear(destroy, syncUpdate);
        }

        /// <summary>
        /// Reloads the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public override void Reload(PersistenceCatalogEventArgs message)
        {
            if (message.AnyChangesOfType<CscsModel>())
            {
                // Removals are handled before additions so that a model removed and added again in
                // the same message is not dropped after its new node is added.
                foreach (var cscsModel in message.RemovedEntitiesOfType<CscsModel>())
                {
                    this.cscsModelsNode.Children.RemoveById(cscsModel.Id);
                }
                foreach (var cscsModel in message.NewEntitiesOfType<CscsModel>())
                {
                    this.cscsModelsNode.Children.Add(this.CreateNodeViewModel(cscsModel));
                }
                foreach (var cscsModel in message.ModifiedEntitiesOfType<CscsModel>())
                {
                    // A modified model that has no node yet is added here, so the list also
                    // catches up on changes to models it never received as new.
                    if (this.cscsModelsNode.Children.TryGetValue(cscsModel.Id, out var cscsModelNodeViewModel))
                    {
                        // Only grid view models can be refreshed in place. A node holding any
                        // other view model is left unchanged.
                        if (cscsModelNodeViewModel.ValueViewModel is CscsModelGridViewModel nodeBaseViewModel)
                        {
                            nodeBaseViewModel.UpdateCscsModel(cscsModel, cscsModel.Representation(this.CoordinateSystemManagerContext.Perspective));
                            // The usage icon is worked out again because a change can alter
                            // whether the model is predefined or linked to transformations.
                            nodeBaseViewModel.ImageKey = GetUsageImageKey(cscsModel, this.CoordinateSystemManagerContext.Perspective.QueryCache);
                        }
                    }
                    else
                    {
                        this.cscsModelsNode.Children.Add(this.CreateNodeViewModel(cscsModel));
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// This method is responsible to generate nodes related to specific entity that related to the plugin.
        /// </summary>
        protected override void CreateNodes()
        {
            // Create node for all Cscs models
            foreach (var cscsModel in this.CoordinateSystemManagerContext.Perspective.QueryCache.CscsModels)
            {
                var nodeViewModel = this.CreateNodeViewModel(cscsModel);
                this.cscsModelsNode.Children.Add(nodeViewModel);
            }
        }

        /// <summary>
        /// The arguments are typed as object and cast here, so passing anything but an ICscsModel
        /// and a QueryCache fails at run time.
        /// </summary>
        private static string GetUsageImageKey(object cscsModel, object queryCache)
        {
            // The flags combine. A predefined model that transformations also use gets Predefined
            // | Linked, and a model that is neither keeps None.
            CoordinateSystemComponentUsage coordinateSystemComponentUsage = CoordinateSystemComponentUsage.None;

            if (CscsModelManager.Instance.IsPredefinedCscsModel((ICscsModel)cscsModel))
            {
                coordinateSystemComponentUsage |= CoordinateSystemComponentUsage.Predefined;
            }

            if (((QueryCache)queryCache).CscsModelToTransformationSets[(ICscsModel)cscsModel].Count > 0)
            {
                coordinateSystemComponentUsage |= CoordinateSystemComponentUsage.Linked;
            }

            return GetUsageImageKey(coordinateSystemComponentUsage);
        }

        private NodeViewModel<CscsModelGridViewModel> CreateNodeViewModel(CscsModel cscsModel)
        {
            // The node starts with the representation and usage icon as they stand in the current
            // perspective. Reload keeps both up to date afterwards.
#if OTHER_DOMAIN_VERSION
            var cscsModelVM =
                new CscsModelGridViewModel(DomainItemViewModelContext.Empty, cscsModel, cscsModel.Representation(this.CoordinateSystemManagerContext.Perspective))
                {
                    ImageKey = GetUsageImageKey(cscsModel, this.CoordinateSystemManagerContext.Perspective.QueryCache)
                };
#endif

#if OTHER_DOMAIN_VERSION
            return new NodeViewModel<CscsModelGridViewModel>(cscsModelVM);
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
    }
}
