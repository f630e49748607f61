using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
// (namespace in no part) using Alrinor.Sprout.Model.Events;
// (namespace in no part) using Alrinor.Sprout.Operations.Contracts.InMemory;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Geospatial;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Managers.GNSSReports;
using Alrinor.Sprout.Windows.Components.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Windows.Controls.GraphicalView.ComponentModel;
// (namespace in no part) using Alrinor.Sprout.Windows.Controls.GraphicalView.ComponentModel.Contracts;
// (namespace in no part) using Alrinor.Sprout.Windows.Geospatial.Contracts;
// (namespace in no part) using Alrinor.Sprout.Windows.UserControls.Dialogs;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using File = System.IO.File;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    public partial class GNSSSatelliteAvailabilityTabViewModel : GNSSManagerBaseTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IHandle<SiteCreatingEventArgs>
    {
        /// <summary>
        /// Applies one persistence change set to this tab: sites, then per-site planning nodes,
        /// then almanacs, then reports, and finally refreshes how project data is shown.
        /// </summary>
        public override void Reload(PersistenceCatalogEventArgs message)
        {
            // Map overlay sites are cleared on every reload, even when the change set holds no
            // sites.
            OverlayMapSites.Clear();

            if (message.AnyChangesOfType<Site>())
            {
                RemoveSites(message.RemovedEntitiesOfType<Site>());
                AddSites(message.NewEntitiesOfType<Site>(), false);
                ModifySites(message.ModifiedEntitiesOfType<Site>());
            }

            if (message.AnyChangesOfType<GNSSPlanning>())
            {
                // Null entries are filtered out because the entity's Id is read.
                foreach (var removedGNSSPlanning in message.RemovedEntitiesOfType<GNSSPlanning>().Where(p => p != null))
                {
                    // Every planning exists once under each non-subtree site node, so removing,
                    // adding and updating are repeated for each of those nodes.
#if OTHER_DOMAIN_VERSION
                    foreach (var item in SitesNodeViewModel.Children.Where(a => !a.IsSubTree))
                    {
                        item.Children.Remove(removedGNSSPlanning.Id);
                    }
#endif
                }

                foreach (var newGNSSPlanning in message.NewEntitiesOfType<GNSSPlanning>().Where(p => p != null))
                {
#if OTHER_DOMAIN_VERSION
                    foreach (var item in SitesNodeViewModel.Children.Where(a => !a.IsSubTree))
                    {
                        // Each site node gets its own GNSSPlanningViewModel instance, so an update
                        // must reach all of them, which the modified loop below does by matching
                        // Id.
                        item.Children.Add(new NodeViewModel<GNSSPlanningViewModel>(new GNSSPlanningViewModel(GNSSManagerContext, newGNSSPlanning)));
                    }
#endif
                }

                foreach (var modifiedGNSSPlanning in message.ModifiedEntitiesOfType<GNSSPlanning>().Where(p => p != null))
                {
#if OTHER_DOMAIN_VERSION
                    foreach (var item in SitesNodeViewModel.Children.Where(a => !a.IsSubTree))
                    {
                        foreach (var planningItem in item.Children.OfType<NodeViewModel<GNSSPlanningViewModel>>().Where(a => a.Id == modifiedGNSSPlanning.Id))
                        {
                            // The display representation is fetched again so the node's label
                            // follows the changed entity.
                            planningItem.Value.UpdateGNSSPlanning(modifiedGNSSPlanning, DocumentContext.EntityRepresentationProvider().GetRepresentation(modifiedGNSSPlanning));
                        }
                    }
#endif
                }
            }

            if (message.AnyChangesOfType<GNSSMessageGroup>())
            {
#if OTHER_DOMAIN_VERSION
                foreach (GNSSMessageGroup removedCollection in message.RemovedEntitiesOfType<GNSSMessageGroup>())
                    AlmanacsNodeViewModel.Children.Remove(removedCollection.Id);
#endif

                AddGNSSAlmanacs(message.NewEntitiesOfType<GNSSMessageGroup>());

                foreach (var modifiedGNSSMessageGroup in message.ModifiedEntitiesOfType<GNSSMessageGroup>())
                {
                    foreach (var item in AlmanacsNodeViewModel.Children.OfType<NodeViewModel<GNSSAlmanacGridViewModel>>().Where(a => a.Id == modifiedGNSSMessageGroup.Id))
                    {
#if OTHER_DOMAIN_VERSION
                        item.Value.UpdateGNSSMesageGroup(modifiedGNSSMessageGroup, DocumentContext.EntityRepresentationProvider().GetRepresentation(modifiedGNSSMessageGroup));
#endif
                    }
                }
            }

            if (message.AnyChangesOfType<ArchiveAuditLogEntry>())
            {
#if OTHER_DOMAIN_VERSION
                foreach (var removedObject in message.RemovedEntitiesOfType<ArchiveAuditLogEntry>())
                    ReportsNodeViewModel.Children.Remove(removedObject.Id);
#endif
                // A modified report is removed here and re-added from its new state below, so
                // there is no in-place update path for reports.
#if OTHER_DOMAIN_VERSION
                foreach (var modifiedReport in message.ModifiedEntitiesOfType<ArchiveAuditLogEntry>())
                    ReportsNodeViewModel.Children.Remove(modifiedReport.Id);
#endif

                AddReports(message.NewEntitiesOfType<ArchiveAuditLogEntry>());
                // Must run after the removals above; otherwise the node would be added next to the
                // old one under the same Id.
                AddReports(message.ModifiedEntitiesOfType<ArchiveAuditLogEntry>());
            }

            // Runs after all tree updates, whatever kinds of entity changed.
            ToggleProjectData();
        }
    }
}
