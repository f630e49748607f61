using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    public class GeoidModelsTabViewModel : CoordinateSystemManagerBaseTabViewModel
    {
        #region Fields

        private readonly NodeViewModel<IBaseViewModel> geoidModelsNode;

        #endregion Fields

        #region Constructors

        internal GeoidModelsTabViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            : base(coordinateSystemManagerContext)
        {
            // The single root node; every geoid model node is added under it.
#if OTHER_DOMAIN_VERSION
            geoidModelsNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Properties.Resources.CsysManager_Inspector_GeoidModelsTab_Title),
                IconKeys.Measurup
                );
#endif
            NavigationTreeItems.Add(geoidModelsNode);
        }

        #endregion Constructors

        #region Properties

        /// <see cref="Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels.CoordinateSystemManagerBaseTabViewModel.CanDelete"/>
        public override bool CanDelete
        {
            get
            {
                List<IGeoidModel> selectedGeoidModels;
                selectedGeoidModels = CoordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<IGeoidModel>().ToList();
                // With nothing selected, or only non-geoid entities selected, deletion stays
                // disabled.
                if (selectedGeoidModels.Count == 0)
                    return false;

                // The perspective is cast to IPerspective to reach its query cache, so it must
                // implement that interface or this getter throws.
                var queryCache = ((IPerspective)CoordinateSystemManagerContext.Perspective).QueryCache;

                // Deletion is enabled when at least one selected model has no transformation sets,
                // so a mixed selection that includes a linked model still enables it. The indexer
                // is assumed to return a collection for every model.
                return selectedGeoidModels.Any(geoidModel => queryCache.GeoidModelToTransformationSets[geoidModel].Count == 0);
            }
        }

        #endregion Properties

        #region Methods

        /// <see cref="Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels.CoordinateSystemManagerBaseTabViewModel.Clear(bool,bool)"/>
        public override void Clear(bool destroy, bool syncUpdate)
        {
            geoidModelsNode.Children.Clear(destroy, syncUpdate);
        }

        /// <param name="message">Eventargs</param>
        public override void Reload(PersistenceCatalogEventArgs message)
        {
            if (message.AnyChangesOfType<GeoidModel>())
            {
                // Removals run first, so a model reported as both removed and new ends up present
                // in the list.
                foreach (var geoidmodel in message.RemovedEntitiesOfType<GeoidModel>())
                {
                    geoidModelsNode.Children.RemoveById(geoidmodel.Id);
                }

                foreach (var geoidModel in message.NewEntitiesOfType<GeoidModel>())
                {
                    geoidModelsNode.Children.Add(CreateNodeViewModel(geoidModel));
                }

                foreach (var geoidModel in message.ModifiedEntitiesOfType<GeoidModel>())
                {
                    NodeViewModel node;

                    // A modified model with no node yet gets a new node, so the list still catches
                    // up when the add notification was missed.
                    if (!geoidModelsNode.Children.TryGetValue(geoidModel.Id, out node))
                    {
                        geoidModelsNode.Children.Add(CreateNodeViewModel(geoidModel));
                        continue;
                    }

                    var geoidModelViewModel = node.ValueViewModel as GeoidModelGridViewModel;

                    // A node under this id whose value is not a geoid grid view model is left in
                    // place, and a second node is added next to it.
                    if (geoidModelViewModel == null)
                    {
                        geoidModelsNode.Children.Add(CreateNodeViewModel(geoidModel));
                        continue;
                    }

                    geoidModelViewModel.UpdateGeoidModel(geoidModel, geoidModel.Representation(CoordinateSystemManagerContext.Perspective));

                    // The icon is recomputed because an edit can change whether the model is
                    // linked to transformation sets.
                    geoidModelViewModel.ImageKey = GetUsageImageKey(geoidModel, CoordinateSystemManagerContext.Perspective.QueryCache);
                }
            }
        }

        /// <see cref="Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels.CoordinateSystemManagerBaseTabViewModel.CreateNodes"/>
        protected override void CreateNodes()
        {
            // Every cached geoid model gets a node; the cast assumes the perspective's cache is
            // the concrete QueryCache type.
            using (var domainItems = ((QueryCache)(CoordinateSystemManagerContext.Perspective).QueryCache).GeoidModels.GetEnumerator())
            {
                while (domainItems.MoveNext())
                {
                    geoidModelsNode.Children.Add(CreateNodeViewModel(domainItems.Current));
                }
            }
        }

        /// <summary>
        /// Combines the usage flags, so a predefined model that is also linked carries both
        /// Predefined and Linked. Both arguments are cast, and a wrong runtime type throws
        /// InvalidCastException.
        /// </summary>
        private static string GetUsageImageKey(object geoidModel, object queryCache)
        {
            var usageStatus = CoordinateSystemComponentUsage.None;

            if (Sprout.Dom.Persistence.GeoidModelManager.Instance.IsPredefinedGeoidModel((IGeoidModel)geoidModel))
            {
                usageStatus |= CoordinateSystemComponentUsage.Predefined;
            }

            if (((QueryCache)queryCache).GeoidModelToTransformationSets[(IGeoidModel)geoidModel].Count > 0)
            {
                usageStatus |= CoordinateSystemComponentUsage.Linked;
            }

            return GetUsageImageKey(usageStatus);
        }

        private NodeViewModel<GeoidModelGridViewModel> CreateNodeViewModel(IGeoidModel geoidModel)
        {
            // The icon is set when the node is built, so a new node shows its usage at once
            // without waiting for a modification.
#if OTHER_DOMAIN_VERSION
            return new NodeViewModel<GeoidModelGridViewModel>(new GeoidModelGridViewModel(DomainItemViewModelContext.Empty, geoidModel, ((IMetadataProvider)geoidModel).Representation(CoordinateSystemManagerContext.Perspective))
                { ImageKey = GetUsageImageKey(geoidModel, CoordinateSystemManagerContext.Perspective.QueryCache) });
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        #endregion Methods
    }
}
