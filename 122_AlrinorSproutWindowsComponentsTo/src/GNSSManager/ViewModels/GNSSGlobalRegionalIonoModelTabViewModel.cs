using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    public class GNSSGlobalRegionalIonoModelTabViewModel : GNSSManagerBaseTabViewModel
    {
        internal GNSSGlobalRegionalIonoModelTabViewModel(GNSSManagerContext gnssManagerContext)
            : base(gnssManagerContext)
        {
            this.NodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Properties.Resources.GNSSManager_Inspector_GNSSIonosphereModel_TabTitle),
                nameof(GNSSMessageGroup));
        }

        /// <summary>
        /// Enabled whenever the shared selection holds any entity, not only entities from this tab.
        /// </summary>
        public override bool CanDelete => this.GNSSManagerContext.SelectionManger.SelectedEntities.Any();

        public override bool CanShowDetails => false;

        /// <summary>
        /// The value is stored, but CanShowDetails is always false for this tab.
        /// </summary>
        bool showDetails;
        public override bool ShowDetails
        {
            get { return showDetails; }
            set { this.showDetails = value; }
        }

        public override string ShowDetailsTooltip => string.Empty;

        /// <summary>
        /// Group changes are applied in place: removed groups are dropped first, then new groups
        /// are added, then modified groups are rebuilt.
        /// </summary>
        public override void Reload(PersistenceCatalogEventArgs message)
        {
            if (message.AnyChangesOfType<GNSSMessageGroup>())
            {
                foreach (var gnssMessageGroup in message.RemovedEntitiesOfType<GNSSMessageGroup>())
                {
                    var removedId = gnssMessageGroup.Id;
                    // Children are matched to the group by an Id prefix, so every child whose Id
                    // starts with the group's Id is removed.
                    var removedNodes = this.NodeViewModel.Children
                        .Where(vm => ((string)vm.Id).StartsWith(removedId)).ToList();
                    this.NodeViewModel.Children.RemoveRange(removedNodes);
                }

                foreach (var gnssMessageGroup in message.NewEntitiesOfType<GNSSMessageGroup>())
                {
                    // This skips only an empty list. A null list fails this test, but the factory
                    // then returns null, so no node is added.
                    if (gnssMessageGroup.GlobalRegionalIonoModels?.Count == 0)
                    {
                        continue;
                    }

                    var nodeViewModel = CreateGNSSMessageGroupNodes(
                        this.GNSSManagerContext.DomainItemViewModelContext,
                        gnssMessageGroup);
                    if (nodeViewModel != null)
                    {
                        this.NodeViewModel.Children.Add(nodeViewModel);
                    }
                }

                foreach (var gnssMessageGroup in message.ModifiedEntitiesOfType<GNSSMessageGroup>())
                {
                    var modifiedId = gnssMessageGroup.Id;
                    // A modified group is rebuilt by removing its nodes and adding a fresh one, so
                    // no old grid state carries over.
                    var modifiedNodes = this.NodeViewModel.Children.Where(
                        vm => ((string)vm.Id).StartsWith(modifiedId)).ToList();
                    this.NodeViewModel.Children.RemoveRange(modifiedNodes);

                    var nodeViewModel = CreateGNSSMessageGroupNodes(
                        this.GNSSManagerContext.DomainItemViewModelContext,
                        gnssMessageGroup);
                    if (nodeViewModel != null)
                    {
                        this.NodeViewModel.Children.Add(nodeViewModel);
                    }
                }
            }
        }

        protected override void CreateNodes()
        {
            // Only null model lists are filtered out here, so a group with an empty list still
            // gets a node on a full build.
            var gnssMessageGroups = this.GNSSManagerContext.Perspective.QueryCache.GNSSMessageGroups
                .Where(g => g.GlobalRegionalIonoModels != null);
            foreach (var gnssMessageGroup in gnssMessageGroups)
            {
                var nodeViewModel = CreateGNSSMessageGroupNodes(
                    this.GNSSManagerContext.DomainItemViewModelContext,
                    gnssMessageGroup);
                if (nodeViewModel != null)
                {
                    this.NodeViewModel.Children.Add(nodeViewModel);
                }
            }
        }

        protected override bool EnforceCreate(PersistenceCatalogEventArgs persistenceCatalogEventArgs)
        {
            // Returns true only when the message holds no GNSSMessageGroup changes; those changes
            // are handled by Reload.
            return !persistenceCatalogEventArgs.AnyChangesOfType<GNSSMessageGroup>();
        }

        /// <summary>
        /// Both arguments are cast, so passing anything other than a DomainItemViewModelContext and
        /// an IGNSSMessageGroup throws InvalidCastException.
        /// </summary>
        private static NodeViewModel<GNSSGlobalRegionalIonoModelGridViewModel> CreateGNSSMessageGroupNodes(
            object domainItemViewModelContext,
            object gnssMessageGroup)
        {
            if (((IGNSSMessageGroup)gnssMessageGroup).GlobalRegionalIonoModels == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            return new NodeViewModel<GNSSGlobalRegionalIonoModelGridViewModel>(
                new GNSSGlobalRegionalIonoModelGridViewModel(
                    (DomainItemViewModelContext)domainItemViewModelContext,
                    (IGNSSMessageGroup)gnssMessageGroup,
                    EntityRepresentation.Undefined));
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
    }
}
