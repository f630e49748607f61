using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
// (namespace in no part) using Alrinor.Sprout.Dom.Contracts.Model;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
// (namespace in no part) using Alrinor.Sprout.Geometry.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
// (namespace in no part) using Alrinor.Sprout.Geomatics.Geodesy;
// (namespace in no part) using Alrinor.Sprout.Geomatics.Geodesy.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Events;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Events;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Gnss.Toolbox.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Converters;
using Alrinor.Sprout.Windows.ViewModels;
using Microsoft.Win32;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    public partial class GNSSSatelliteAvailabilityTabViewModel : GNSSManagerBaseTabViewModel,
            IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>,
            IHandle<SiteCreatingEventArgs>
    {
        /// <summary>
        /// Tries planning, obstruction, almanac and report matches in that order and stops at the
        /// first tree node found.
        /// </summary>
        protected override void SetSelectedItem(IObjectReference objectReference)
        {
            IMetadataProvider metadataProvider;
            if (objectReference != null)
            {
#if OTHER_DOMAIN_VERSION
                metadataProvider = DocumentContext.QueryCache.Find(objectReference);
#endif
            }
            else
            {
                metadataProvider = null;
            }

            // IsAssignableFrom returns false for a null type, so a null reference or an uncached
            // object skips this branch.
#if OTHER_DOMAIN_VERSION
            if (typeof(IGNSSPlanning).IsAssignableFrom(metadataProvider?.MetatypeInfo.Type))
            {
                var gnssPlanning = (IGNSSPlanning)metadataProvider;
                var site = gnssPlanning?.Site;
                if (site != null)
                {
                    var gnssPlanningNodeViewModel = SitesNodeViewModel.Children
                        .Where(x => (x.Value is GNSSSiteViewModel y) && (y.Site == site))
                        .SelectMany(x => x.Children)
                        .Where(x => (x.Value is GNSSPlanningViewModel y) && (y.GNSSPlanning == gnssPlanning))
                        .FirstOrDefault();
                    if (gnssPlanningNodeViewModel != null)
                    {
                        // The parent is expanded before selecting so the chosen node is visible in
                        // the tree.
                        gnssPlanningNodeViewModel.Parent.IsExpanded = true;
                        SelectedItem = gnssPlanningNodeViewModel;
                        return;
                    }
                }
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (typeof(IGNSSObstruction).IsAssignableFrom(metadataProvider?.MetatypeInfo.Type))
            {
                var obstruction = (IGNSSObstruction)metadataProvider;
                // The obstruction has no owning reference of its own here, so its site is looked
                // up by the root id of the chosen reference.
                var site = DocumentContext.QueryCache.Sites.Find(objectReference.RootId);
                if (site != null)
                {
                    // Grid nodes keep only an index into site.Obstructions; the bounds check drops
                    // nodes whose index no longer fits the current list before it is read.
                    var gnssObstructionGridNodeViewModel = SitesNodeViewModel.Children
                        .Where(x => (x.Value is GNSSSiteViewModel y) && (y.Site == site))
                        .SelectMany(x => x.Children)
                        .Where(x => (x.Value is GNSSObstructionGridViewModel y) && (y.Index >= 0) && (y.Index < site.Obstructions.Count) && (site.Obstructions[y.Index] == obstruction))
                        .FirstOrDefault();
                    if (gnssObstructionGridNodeViewModel != null)
                    {
                        gnssObstructionGridNodeViewModel.Parent.IsExpanded = true;
                        SelectedItem = gnssObstructionGridNodeViewModel;
                        return;
                    }
                }
            }
#endif

            // Almanac and report matches test the reference's leaf type instead of the cache
            // entry, so they apply even when the cache lookup above returned nothing.
            if (typeof(IGNSSMessageGroup).IsAssignableFrom(objectReference?.LeafType))
            {
                // Every almanac child is cast to DomainItemViewModel; a child whose value view
                // model is another type would throw here.
                var gnssAlmanacGridNodeViewModel = AlmanacsNodeViewModel.Children
                    .Where(x => ((DomainItemViewModel)x.ValueViewModel).ERef == objectReference)
                    .FirstOrDefault();
                if (gnssAlmanacGridNodeViewModel != null)
                {
                    gnssAlmanacGridNodeViewModel.Parent.IsExpanded = true;
                    SelectedItem = gnssAlmanacGridNodeViewModel;
                    return;
                }
            }

            if (typeof(IArchiveAuditLogEntry).IsAssignableFrom(objectReference?.LeafType))
            {
#if OTHER_DOMAIN_VERSION
                var reportNodeViewModel = ReportsNodeViewModel.Children
                    .Where(x => (x.Id == objectReference.Id))
                    .FirstOrDefault();
#endif
#if OTHER_DOMAIN_VERSION
                if (reportNodeViewModel != null)
                {
                    reportNodeViewModel.Parent.IsExpanded = true;
                    SelectedItem = reportNodeViewModel;
                    return;
                }
#endif
            }

            // Reached when nothing matches or the reference is null, which clears any earlier
            // selection rather than leaving a stale one.
            SelectedItem = null;
        }

        private static bool CanExportGNSSObstruction(object arg)
        {
            var gnssObstruction = arg as IGNSSObstruction;
            // Export is offered only for an obstruction that has at least one elevation/azimuth
            // entry; any other argument disables it.
            return (gnssObstruction != null) ? (gnssObstruction.ElevationAzimuth.Count > 0) : false;
        }

        private static void CreateAndAddGNSSObstructions(NodeViewModel<GNSSSiteViewModel> gnssSiteNodeViewModel)
        {
            var site = gnssSiteNodeViewModel?.Value?.Site;
            if (site?.Obstructions != null)
            {
                // Nodes are built in list order so each keeps its original index, and only then
                // sorted by name for display; sorting first would break the index lookup used when
                // selecting.
                var obstructions = new List<NodeViewModel<GNSSObstructionGridViewModel>>();
                for (var i = 0; i < site.Obstructions.Count; i++)
                {
                    obstructions.Add(new NodeViewModel<GNSSObstructionGridViewModel>(new GNSSObstructionGridViewModel(gnssSiteNodeViewModel.Value.Context, site, site.Obstructions[i], i)));
                }

                if (obstructions.Count > 0)
                {
                    gnssSiteNodeViewModel.Children.AddRange(obstructions.OrderBy(x => x.Value.Name, NaturalStringComparer.DefaultInstance));
                }
            }
        }

        private static void CreateAndAddGNSSPlanning(NodeViewModel<GNSSSiteViewModel> gnssSiteNodeViewModel)
        {
            var documentContext = gnssSiteNodeViewModel?.Value?.Context?.DocumentContext;
            var site = gnssSiteNodeViewModel?.Value?.Site;
            if (documentContext != null && site != null)
            {
                // Plans are added in natural name order, so "Plan 2" comes before "Plan 10".
                foreach (var gpanningItem in documentContext.QueryCache.SiteToGNSSPlanning[site].OrderBy(x => x.Name, NaturalStringComparer.DefaultInstance))
                {
#if OTHER_DOMAIN_VERSION
                    gnssSiteNodeViewModel.Children.AddIfNotNull(new NodeViewModel<GNSSPlanningViewModel>(new GNSSPlanningViewModel(gnssSiteNodeViewModel.Value.Context, gpanningItem)));
#endif
                }
            }
        }
        /// <summary>
        /// Returns null for a null group or one without almanacs, which AddIfNotNull then skips.
        /// </summary>
        private static NodeViewModel<GNSSAlmanacGridViewModel> CreateGNSSAlmanacNodeViewModel(object domainItemViewModelContext, object gnssMessageGroup)
        {
            if ((gnssMessageGroup != null) &&
                ((IGNSSMessageGroup)gnssMessageGroup).HasAlmanacs())
            {
                // The context cast uses "as"-style null propagation only for the representation; a
                // null context still reaches the view model constructor.
                return new NodeViewModel<GNSSAlmanacGridViewModel>(new GNSSAlmanacGridViewModel((DomainItemViewModelContext)domainItemViewModelContext, (IGNSSMessageGroup)gnssMessageGroup, ((DomainItemViewModelContext)domainItemViewModelContext)?.DocumentContext.Perspective.RepresentationProvider.GetRepresentation((IMetadataProvider)gnssMessageGroup)));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for sites that are not planning sites, so only those appear under the sites
        /// node; the cast throws for a null or non-site argument.
        /// </summary>
        private static NodeViewModel<GNSSSiteViewModel> CreateGNSSSiteNodeViewModel(object domainItemViewModelContext, object site)
        {
            if (((ISite)site).IsGNSSPlanningSite())
            {
                // Site nodes start expanded so their obstructions and plans show at once.
                var gnssSiteNodeViewModel = new NodeViewModel<GNSSSiteViewModel>(new GNSSSiteViewModel((DomainItemViewModelContext)domainItemViewModelContext, (ISite)site)) { IsExpanded = true };
                CreateAndAddGNSSObstructions(gnssSiteNodeViewModel);
                CreateAndAddGNSSPlanning(gnssSiteNodeViewModel);
                return gnssSiteNodeViewModel;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only compute-report entries whose template is registered under the
        /// "satelliteavailability" category become nodes; all others yield null.
        /// </summary>
        private static NodeViewModel<BaseViewModel> CreateReportNodeViewModel(object domainItemViewModelContext, object archiveAuditLogEntry)
        {
#if OTHER_DOMAIN_VERSION
            if ((archiveAuditLogEntry != null) &&
                (((IAuditLogEntry)archiveAuditLogEntry).AuditLogEntryKind == AuditLogEntryKind.ComputeReport))
            {
                var reportResult = ReportResult.FromAuditLogEntry((IAuditLogEntry)archiveAuditLogEntry);
                if ((reportResult != null) &&
                    ReportDirectory.Instance.TryGetReportDescription(reportResult.Template, out var reportDescription) &&
                    string.Equals(reportDescription.Category, "satelliteavailability"))
                {
                    // The node id is the entry's id, which SetSelectedItem compares against the
                    // reference id to find a report.
                    return new NodeViewModel<BaseViewModel>(((IMetadataProvider)archiveAuditLogEntry).Id(), new DomainItemViewModel((DomainItemViewModelContext)domainItemViewModelContext, (IDomainObject)archiveAuditLogEntry, reportResult.Name, string.Empty, "Report", ((IArchiveAuditLogEntry)archiveAuditLogEntry).Created));
                }
            }
#endif

            return null;
        }

        private void AddGNSSAlmanacs(IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            foreach (var gnssMessageGroup in gnssMessageGroups)
            {
#if OTHER_DOMAIN_VERSION
                AlmanacsNodeViewModel.Children.AddIfNotNull(CreateGNSSAlmanacNodeViewModel(GNSSManagerContext.DomainItemViewModelContext, gnssMessageGroup));
#endif
            }
        }

        private void AddReports(IEnumerable<IArchiveAuditLogEntry> archiveAuditLogEntries)
        {
            foreach (var archiveAuditLogEntry in archiveAuditLogEntries)
            {
#if OTHER_DOMAIN_VERSION
                ReportsNodeViewModel.Children.AddIfNotNull(CreateReportNodeViewModel(GNSSManagerContext.DomainItemViewModelContext, archiveAuditLogEntry));
#endif
            }
        }

        /// <summary>
        /// Both map collections are filled through appenders, which are disposed at the end of the
        /// using block; resetMapItems clears them first for a full reload, otherwise sites are
        /// appended to what is already drawn.
        /// </summary>
        private void AddSites(IEnumerable<ISite> sites, bool resetMapItems)
        {
            using (var mapPointsAppender = new BindableCollectionAppender<Alrinor.Sprout.Windows.Components.Geospatial.ViewModels.MapPoint>(MapSites))
            using (var mapPolylinesAppender = new BindableCollectionAppender<Alrinor.Sprout.Windows.Components.Geospatial.ViewModels.MapPolyline>(MapTrajectories))
            {
                if (resetMapItems)
                {
                    mapPointsAppender.Clear();
                    mapPolylinesAppender.Clear();
                }

                foreach (var site in sites)
                {
                    // Every site is drawn on the map by its shape even when it is not a planning
                    // site and gets no tree node.
#if OTHER_DOMAIN_VERSION
                    SitesNodeViewModel.Children.AddIfNotNull(CreateGNSSSiteNodeViewModel(GNSSManagerContext.DomainItemViewModelContext, site));
#endif

                    // Point shapes become map points and curve shapes become polylines; a site
                    // with any other shape or none is not drawn.
                    if (site.Shape is IPoint2 point)
                    {
                        // Add MapPoint.
#if OTHER_DOMAIN_VERSION
                        mapPointsAppender.Add(Alrinor.Sprout.Windows.Components.Geospatial.MapItemFactory.CreateMapPoint(site, point, defaultColor, "site.element"));
#endif
                    }
                    else if (site.Shape is ICurve curve)
                    {
                        // Add MapPolyline.
#if OTHER_DOMAIN_VERSION
                        mapPolylinesAppender.Add(Alrinor.Sprout.Windows.Components.Geospatial.MapItemFactory.CreateMapPolyline(site, curve, defaultColor));
#endif
                    }
                }
            }
        }
    }
}
