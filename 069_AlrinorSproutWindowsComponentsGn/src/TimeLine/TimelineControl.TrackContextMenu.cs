using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;


namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public sealed partial class TimelineControl : System.Windows.Controls.Control
    {
        #region Methods

        /// <summary>
        /// Builds the timeline's right-click menu for the current selection by adding items to the
        /// factory in display order. Exactly one branch runs, in this priority: tracks and
        /// intervals together, then one track, several tracks, one interval, several intervals. If
        /// both lists are empty, nothing is added. Items under HasGnssLicense (processing mode,
        /// processing, downloads, time windows) are left out without a GNSS licence. Every branch
        /// resolves view models through projectContext.QueryCache by Id, so a view model's Id must
        /// match an entity in the cache.
        /// </summary>
        private void CreateContextMenuForTrackAndIntervals(
            EntityContextMenuFactory factory,
            IDocumentContext projectContext,
            IList<ITrackViewModel> trackViewModels,
            IList<IIntervalViewModel> intervalViewModels,
            Lazy<EditTimeWindowViewModel> editTimeWindowVm)
        {
            // Tracks have priority before Intervals. Select tracks with specified intervals or select those single tracks themselves.
            if (trackViewModels.Count > 0 && intervalViewModels.Count > 0)
            {
                // Both arrays hold tracks first and then intervals, offset by the track count. For
                // example, with 2 tracks and 3 intervals, indices 0–1 are tracks and 2–4 are
                // intervals.
                var obtRefs = new IObjectReference[trackViewModels.Count + intervalViewModels.Count];
                var entities = new IEntity[trackViewModels.Count + intervalViewModels.Count];
                for (var index = 0; index < trackViewModels.Count; index++)
                {
                    var entity = projectContext.QueryCache.GNSSTracks.Find(trackViewModels[index].Id);
                    entities[index] = entity;
                    obtRefs[index] = ObjectReference.Create(entity);
                }

                for (var index = 0; index < intervalViewModels.Count; index++)
                {
                    var entity = projectContext.QueryCache.GNSSIntervals.Find(intervalViewModels[index].Id);
                    entities[index + trackViewModels.Count] = entity;
                    obtRefs[index + trackViewModels.Count] = ObjectReference.Create(entity);
                }

                // A mixed selection only offers processing mode, processing, downloads and delete.
                // Items that depend on one kind, such as antenna, zoom or reports, are not built.
                if (HasGnssLicense)
                {
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeRoverMenuItem(projectContext, obtRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeReferenceMenuItem(projectContext, obtRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeSPPMenuItem(projectContext, obtRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeAutoProcessingMenuItem(projectContext, obtRefs));
                    factory.Add(ContextMenuItemFactory.NewResetGNSSModeMenuItem(projectContext, obtRefs));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                    foreach (var menuItem in EntityContextMenuFactory.NewGNSSProcessingMenuItems(projectContext))
                    {
                        factory.Add(menuItem);
                    }

                    factory.Add(ContextMenuItemFactory.NewDownloadGNSSDataMenuItem(projectContext, obtRefs));

                    var downloadVirtualRinex = EntityContextMenuFactory.NewGNSSDownloadVirtualRinexNodeViewModel(projectContext);
                    // The virtual RINEX node can be null, and then no item is added. Without
                    // children it is added as a plain item. With children it becomes a submenu,
                    // and any child that is not a ContextMenuItemViewModel is filtered out by
                    // OfType.
                    if (downloadVirtualRinex != null)
                    {
                        if (downloadVirtualRinex.Children.Count == 0)
                        {
                            factory.Add(downloadVirtualRinex.Value);
                        }
                        else
                        {
                            factory.Add(downloadVirtualRinex.Value, downloadVirtualRinex.Children.Select(v => (IBaseViewModel)v).OfType<ContextMenuItemViewModel>());
                        }
                    }

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
                }

                factory.Add(ContextMenuItemFactory.NewDeleteMenuItem(projectContext, entities));

                // Returns so that no single-kind branch adds items on top of the mixed menu.
                return;
            }
            
            // Each interval branch below runs only when no track is selected, because every track
            // branch returns or covers all track counts.
            if (trackViewModels.Count == 1)
            {
                var trackVm = trackViewModels[0];

                // Current selected track.
                var track = projectContext.QueryCache.GNSSTracks.Find(trackVm.Id);
                var trackRef = ObjectReference.Create(track);
                // Finds the grid row whose DataContext is this view model. The result is null when
                // no such row exists among the grid's row children, and in that case the
                // collapse/expand item below is left out.
                var trackNode = (Grid.ChildrenOfType<GridViewRow>().FirstOrDefault(x => ReferenceEquals(x.DataContext, trackVm)))?.DataContext as NodeViewModel;

                if (HasGnssLicense)
                {
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeRoverMenuItem(projectContext, trackRef));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeReferenceMenuItem(projectContext, trackRef));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeSPPMenuItem(projectContext, trackRef));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeAutoProcessingMenuItem(projectContext, trackRef));
                    factory.Add(ContextMenuItemFactory.NewResetGNSSModeMenuItem(projectContext, trackRef));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                    foreach (var menuItem in EntityContextMenuFactory.NewGNSSProcessingMenuItems(projectContext))
                    {
                        factory.Add(menuItem);
                    }

                    // The single-track download item takes the track entity, while the mixed and
                    // multi-track branches pass object references.
                    factory.Add(ContextMenuItemFactory.NewDownloadGNSSDataMenuItem(projectContext, track));

                    var downloadVirtualRinex = EntityContextMenuFactory.NewGNSSDownloadVirtualRinexNodeViewModel(projectContext);
                    if (downloadVirtualRinex != null)
                    {
                        if (downloadVirtualRinex.Children.Count == 0)
                        {
                            factory.Add(downloadVirtualRinex.Value);
                        }
                        else
                        {
                            factory.Add(downloadVirtualRinex.Value, downloadVirtualRinex.Children.Select(v => (IBaseViewModel)v).OfType<ContextMenuItemViewModel>());
                        }
                    }

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                    // Both time-window items share the same lazy view model, so it is built only
                    // when one of them is used. Whether each item is enabled is decided by its own
                    // CanEdit predicate.
                    factory.Add(new ContextMenuItemViewModel(Properties.Resources.TimelineControl_EditExclusionWindow, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/ExclusionWindow.png", null, new DelegateCommand(this.EditTimeWindow, this.CanEditExclusionWindow), editTimeWindowVm));
                    factory.Add(new ContextMenuItemViewModel(Properties.Resources.TimelineControl_EditInclusionWindow, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/InclusionWindow.png", null, new DelegateCommand(this.EditTimeWindow, this.CanEditInclusionWindow), editTimeWindowVm));
                }
                factory.Add(ContextMenuItemFactory.NewEditAntennaMenuItem(new[] { track }, projectContext));
                factory.Add(ContextMenuItemFactory.NewEditAntennaHeightMenuItem(projectContext, new[] { track }));

                var gnssIntervals = projectContext.QueryCache.GNSSTrackToGNSSIntervals[track];
                // Control-point assignment is offered only when the track has exactly one
                // interval, and only if that interval is static reference or kinematic base.
                if (gnssIntervals.Count == 1)
                {
                    var interval = gnssIntervals.FirstOrDefault(x => x.OccupationKind == OccupationKind.StaticReference || x.OccupationKind == OccupationKind.KinematicBase);
                    if (interval != null)
                    {
                        factory.Add(ContextMenuItemFactory.NewAssignControlPointToGNSSInstrumentSetupMenuItem(projectContext, new[] { interval }));
                    }
                }
                
                // The satellite-view toggle appears only for expandable rows. Its label and
                // command follow the current expanded state.
                if (trackVm.CanExpand)
                {
                    if (trackVm.IsExpanded)
                    {
                        factory.Add(new ContextMenuItemViewModel(Properties.Resources.TimelineControl_CloseSatelliteView, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/ViewSatellite.png", null, new DelegateCommand(this.CloseSatelliteView, this.CanOpenOrCloseSatelliteView), trackVm));
                    }
                    else
                    {
                        factory.Add(new ContextMenuItemViewModel(Properties.Resources.TimelineControl_OpenSatelliteView, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/ViewSatellite.png", null, new DelegateCommand(this.OpenSatelliteView, this.CanOpenOrCloseSatelliteView), trackVm));
                    }
                }

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewZoominTimelineMenuItem(track));
                factory.Add(ContextMenuItemFactory.NewZoomToMenuItem(track));
                factory.Add(ContextMenuItemFactory.NewCenterToMenuItem(track));

                // Report items depend on how many descriptions match the interval descriptors.
                // With none, no report item is added. With one, a single direct item is added.
                // With more than one, a Reports submenu is added with one entry per description.
                // Each entry's text is CategoryKey + "." + NameKey, for example "Gnss.Summary".
                // (Another generation of the report directory: 081 looks reports up by category name, and its
                // descriptions hold no CategoryKey/NameKey.)
#if OTHER_DOMAIN_VERSION
                if (ReportDirectory.Instance.TryGetReportDescriptions(
                    descriptors: GnssIntervalReportDescriptors,
                    reportDescriptions: out var reportDescriptions))
                {
                    if (reportDescriptions.Count == 1)
                    {
                        factory.Add(ContextMenuItemFactory.NewGNSSIntervalsReportMenuItem(
                            documentContext: projectContext,
                            reportDescription: reportDescriptions[0],
                            gnssIntervals: gnssIntervals));
                    }
                    else if (reportDescriptions.Count > 1)
                    {
                        factory.Add(new ContextMenuItemViewModel(
                            Properties.Resources.ContextMenuItem_Reports,
                            "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/Reports.png",
                            "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/Reports_Large.png"),
                            reportDescriptions.Select(x => new ContextMenuItemViewModel(
                                text: x.CategoryKey + "." + x.NameKey,
                                onApply: () => ReportDialogResultHandler.Generate(projectContext: projectContext, report: x, entities: gnssIntervals))));
                    }
                }
#endif

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                // if track has children: collapse or expand

                if (trackNode?.HasItems ?? false)
                {
                    // The lambdas capture trackNode, so the commands toggle that row node when the
                    // item is clicked, not when the menu is built.
                    if (trackNode.IsExpanded)
                    {
                        factory.Add(new ContextMenuItemViewModel(
                            Properties.Resources.TimelineControl_Collapse,
                            "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/Collapse.png",
                            null, new DelegateCommand(_ => trackNode.IsExpanded = false)));
                    }
                    else
                    {
                        factory.Add(new ContextMenuItemViewModel(
                            Properties.Resources.TimelineControl_Expand,
                            "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/Collapse.png",
                            null, new DelegateCommand(_ => trackNode.IsExpanded = true)));
                    }
                }


                // Expand all and collapse all act on every track, not only the selection. Their
                // enabled state comes from the CanExpandAllTracks and CanCollapseAllTracks
                // predicates.
                factory.Add(new ContextMenuItemViewModel(Properties.Resources.ExpandAll,
                    "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/ExpandAll.png", null,
                    new DelegateCommand(this.ExpandAllMixedTracks, this.CanExpandAllTracks)));

                factory.Add(new ContextMenuItemViewModel(Properties.Resources.CollapseAll,
                    "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/CollapseAll.png", null,
                    new DelegateCommand(this.CollapseAllMixedTracks, this.CanCollapseAllTracks)));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewDeleteMenuItem(projectContext, track));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewSelectItemMenuItem(projectContext, track));

                return;
            }

            if (trackViewModels.Count > 1)
            {
                var trackRefs = new IObjectReference[trackViewModels.Count];
                var tracks = new GNSSTrack[trackViewModels.Count];
                for (var i = 0; i < trackViewModels.Count; ++i)
                {
                    var track = projectContext.QueryCache.GNSSTracks.Find(trackViewModels[i].Id);
                    tracks[i] = track;
                    trackRefs[i] = ObjectReference.Create(track);
                }

                if (HasGnssLicense)
                {
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeRoverMenuItem(projectContext, trackRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeReferenceMenuItem(projectContext, trackRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeSPPMenuItem(projectContext, trackRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeAutoProcessingMenuItem(projectContext, trackRefs));
                    factory.Add(ContextMenuItemFactory.NewResetGNSSModeMenuItem(projectContext, trackRefs));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                    foreach (var menuItem in EntityContextMenuFactory.NewGNSSProcessingMenuItems(projectContext))
                    {
                        factory.Add(menuItem);
                    }

                    factory.Add(ContextMenuItemFactory.NewDownloadGNSSDataMenuItem(projectContext, trackRefs));

                    var downloadVirtualRinex = EntityContextMenuFactory.NewGNSSDownloadVirtualRinexNodeViewModel(projectContext);
                    if (downloadVirtualRinex != null)
                    {
                        if (downloadVirtualRinex.Children.Count == 0)
                        {
                            factory.Add(downloadVirtualRinex.Value);
                        }
                        else
                        {
                            factory.Add(downloadVirtualRinex.Value, downloadVirtualRinex.Children.Select(v => (IBaseViewModel)v).OfType<ContextMenuItemViewModel>());
                        }
                    }

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
                }
                
                // Antenna editing is offered only for uniform selections. If every track is
                // kinematic base, both antenna and antenna height are editable. If every track is
                // roving, only the antenna is editable. Any mix gets neither item.
                // The track view models show the occupation kind as display text (142), not as the enum.
#if OTHER_DOMAIN_VERSION
                var allRovingKinematic = trackViewModels.All(track => track.OccupationKind == OccupationKind.Roving);
                if (trackViewModels.All(track => track.OccupationKind == OccupationKind.KinematicBase))
                {
                    factory.Add(ContextMenuItemFactory.NewEditAntennaMenuItem(tracks, projectContext));
                    factory.Add(ContextMenuItemFactory.NewEditAntennaHeightMenuItem(projectContext, tracks));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
                }
                else if (allRovingKinematic)
                {
                    factory.Add(ContextMenuItemFactory.NewEditAntennaMenuItem(tracks, projectContext));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
                }
#endif

                // Two collections serve different items. intervals holds candidates for
                // control-point assignment and comes only from tracks with exactly one interval
                // that is static reference or kinematic base. uniqueIntervals holds every interval
                // of every selected track, without duplicates, for the report.
                var intervals = new List<GNSSInterval>();
                var uniqueIntervals = new EntitySet<GNSSInterval>();

                foreach (var track in tracks)
                {
                    var trackIntervals = projectContext.QueryCache.GNSSTrackToGNSSIntervals[track];

                    uniqueIntervals.AddRange(trackIntervals);

                    // A track with several intervals gives no candidate, because there is no
                    // single setup to assign a control point to.
                    if (trackIntervals.Count == 1)
                    {
                        intervals.AddIfNotNull(trackIntervals.FirstOrDefault(x => x.OccupationKind == OccupationKind.StaticReference || x.OccupationKind == OccupationKind.KinematicBase));
                    }
                }

                // The control-point item is added only when at least one selected track gave a
                // candidate.
                if (intervals.Count > 0)
                {
                    factory.Add(ContextMenuItemFactory.NewAssignControlPointToGNSSInstrumentSetupMenuItem(projectContext, intervals));
                }
                    
                // First throws if no report named "GnssIntervals_Default" is registered, so that
                // report must exist before this menu can open. The same applies in the two
                // interval branches.
                factory.Add(ContextMenuItemFactory.NewGNSSIntervalsReportMenuItem(
                            documentContext: projectContext,
                            reportDescription: ReportDirectory.Instance.Reports.First(x => string.Equals(x.Name, "GnssIntervals_Default")),
                            gnssIntervals: uniqueIntervals));

                factory.Add(new ContextMenuItemViewModel(Properties.Resources.ExpandAll, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/ExpandAll.png", null, new DelegateCommand(this.ExpandAllMixedTracks, this.CanExpandAllTracks)));
                factory.Add(new ContextMenuItemViewModel(Properties.Resources.CollapseAll, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/CollapseAll.png", null, new DelegateCommand(this.CollapseAllMixedTracks, this.CanCollapseAllTracks)));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewDeleteMenuItem(projectContext, tracks));

                return;
            }

            // A single interval gets no virtual RINEX download item, unlike the track branches.
            if (intervalViewModels.Count == 1)
            {
                var intervalVm = intervalViewModels[0];
                var interval = projectContext.QueryCache.GNSSIntervals.Find(intervalVm.Id);
                if (HasGnssLicense)
                {
                    // The interval reference is needed only by the licensed mode items, so it is
                    // created inside this block.
                    var intervalRef = ObjectReference.Create(interval);
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeRoverMenuItem(projectContext, intervalRef));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeReferenceMenuItem(projectContext, intervalRef));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeSPPMenuItem(projectContext, intervalRef));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeAutoProcessingMenuItem(projectContext, intervalRef));
                    factory.Add(ContextMenuItemFactory.NewResetGNSSModeMenuItem(projectContext, intervalRef));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                    foreach (var menuItem in EntityContextMenuFactory.NewGNSSProcessingMenuItems(projectContext))
                    {
                        factory.Add(menuItem);
                    }

                    factory.Add(ContextMenuItemFactory.NewDownloadGNSSDataMenuItem(projectContext, interval));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
                    
                    factory.Add(new ContextMenuItemViewModel(Properties.Resources.TimelineControl_EditExclusionWindow, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/ExclusionWindow.png", null, new DelegateCommand(this.EditTimeWindow, this.CanEditExclusionWindow), editTimeWindowVm));
                    factory.Add(new ContextMenuItemViewModel(Properties.Resources.TimelineControl_EditInclusionWindow, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/InclusionWindow.png", null, new DelegateCommand(this.EditTimeWindow, this.CanEditInclusionWindow), editTimeWindowVm));
                }

                // Antenna and antenna-height editing for one interval is offered with or without
                // the licence and whatever its occupation kind.
                factory.Add(ContextMenuItemFactory.NewEditAntennaMenuItem(projectContext, new[] { interval }));
                factory.Add(ContextMenuItemFactory.NewEditAntennaHeightMenuItem(projectContext, new[] { interval }));

                if (intervalVm.CanExpand)
                {
                    if (intervalVm.IsExpanded)
                    {
                        factory.Add(new ContextMenuItemViewModel(Properties.Resources.TimelineControl_CloseSatelliteView, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/ViewSatellite.png", null, new DelegateCommand(this.CloseSatelliteView, this.CanOpenOrCloseSatelliteView), intervalVm));
                    }
                    else
                    {
                        factory.Add(new ContextMenuItemViewModel(Properties.Resources.TimelineControl_OpenSatelliteView, "Alrinor.Sprout.Windows.Resources;component/Themes/Icons/ViewSatellite.png", null, new DelegateCommand(this.OpenSatelliteView, this.CanOpenOrCloseSatelliteView), intervalVm));
                    }
                }

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewZoominTimelineMenuItem(interval));
                factory.Add(ContextMenuItemFactory.NewZoomToMenuItem(interval));
                factory.Add(ContextMenuItemFactory.NewCenterToMenuItem(interval));
                factory.Add(ContextMenuItemFactory.NewGNSSIntervalsReportMenuItem(
                            documentContext: projectContext,
                            reportDescription: ReportDirectory.Instance.Reports.First(x => string.Equals(x.Name, "GnssIntervals_Default")),
                            gnssIntervals: new[] { interval }));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewDeleteMenuItem(projectContext, interval));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewSelectItemMenuItem(projectContext, interval));

                return;
            }

            // For several intervals there are no zoom, select, time-window or satellite-view
            // items, only mode, processing, download, antenna, report and delete.
            if (intervalViewModels.Count > 1)
            {
                var intervalRefs = new IObjectReference[intervalViewModels.Count];
                var intervals = new GNSSInterval[intervalViewModels.Count];
                for (var i = 0; i < intervalViewModels.Count; ++i)
                {
                    var gnssInterval = projectContext.QueryCache.GNSSIntervals.Find(intervalViewModels[i].Id);
                    intervals[i] = gnssInterval;
                    intervalRefs[i] = ObjectReference.Create(gnssInterval);
                }

                if (HasGnssLicense)
                {
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeRoverMenuItem(projectContext, intervalRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeReferenceMenuItem(projectContext, intervalRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeSPPMenuItem(projectContext, intervalRefs));
                    factory.Add(ContextMenuItemFactory.NewSetGNSSModeAutoProcessingMenuItem(projectContext, intervalRefs));
                    factory.Add(ContextMenuItemFactory.NewResetGNSSModeMenuItem(projectContext, intervalRefs));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                    foreach (var menuItem in EntityContextMenuFactory.NewGNSSProcessingMenuItems(projectContext))
                    {
                        factory.Add(menuItem);
                    }

                    factory.Add(ContextMenuItemFactory.NewDownloadGNSSDataMenuItem(projectContext, intervalRefs));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
                }

                // Two flags record whether a kinematic-base interval and any other kind appear
                // among the selected intervals.
                var anyKinematicBase = false;
                var anyOtherKind = false;

                foreach (var intervalViewModel in intervalViewModels)
                {
                    anyKinematicBase = anyKinematicBase || intervalViewModel.GNSSInterval.OccupationKind == OccupationKind.KinematicBase;
                    anyOtherKind = anyOtherKind || intervalViewModel.GNSSInterval.OccupationKind != OccupationKind.KinematicBase;

                    // Once both kinds have been seen the result cannot change, so the rest of the
                    // selection is skipped.
                    if (anyKinematicBase && anyOtherKind)
                    {
                        break;
                    }
                }

                // XOR is true only when the selection is uniform: every interval is kinematic
                // base, or none is. There are at least two intervals here, so at least one flag is
                // set and XOR is false only for a mixed selection. A mixed selection gets no
                // antenna or antenna-height items.
                if (anyKinematicBase ^ anyOtherKind)
                {
                    factory.Add(ContextMenuItemFactory.NewEditAntennaMenuItem(projectContext, intervals));
                    factory.Add(ContextMenuItemFactory.NewEditAntennaHeightMenuItem(projectContext, intervals));

                    factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);
                }
                
                factory.Add(ContextMenuItemFactory.NewGNSSIntervalsReportMenuItem(
                            documentContext: projectContext,
                            reportDescription: ReportDirectory.Instance.Reports.First(x => string.Equals(x.Name, "GnssIntervals_Default")),
                            gnssIntervals: intervals));

                factory.Add(ContextMenuItemFactory.NewSeparatorMenuItem);

                factory.Add(ContextMenuItemFactory.NewDeleteMenuItem(projectContext, intervals));
            }
        }

        #endregion Methods
    }
}
