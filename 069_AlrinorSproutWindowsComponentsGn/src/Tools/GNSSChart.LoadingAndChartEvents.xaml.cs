using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Dom.Gnss;
using NLog;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Dom;
using System.ComponentModel;
using Telerik.Windows.Controls.ChartView;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Extensions;
using System.Resources;
using System.ComponentModel.Design;
using Microsoft.Win32;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Interaction logic for GNSSChart.xaml
    /// </summary>
    public partial class GNSSChart : UserControl
    {
        /// <summary>
        /// Moves keyboard focus to whichever chart is visible, Cartesian first, so chart key
        /// handling works. Only one chart gets focus per call; the polar chart is tried only when
        /// the Cartesian one is hidden or already holds focus.
        /// </summary>
        private void ForceFocusCharts()
        {
            if (PART_RadCartesianChart.Visibility == Visibility.Visible && !PART_RadCartesianChart.IsKeyboardFocusWithin)
            {
                PART_RadCartesianChart.Focus();
                return;
            }

            if (PART_RadPolarChart.Visibility == Visibility.Visible && !PART_RadPolarChart.IsKeyboardFocusWithin)
            {
                PART_RadPolarChart.Focus();
            }
        }

        /// <summary>
        /// Walks the whole item tree and reloads only items whose cached template has the given
        /// kind; children are always visited, even when the parent does not match.
        /// </summary>
        private void ForceReload(ChartItem chart, ChartTemplateKind chartTemplateKind)
        {
            if (chart.ChartTemplate != null && chart.ChartTemplate.Kind == chartTemplateKind)
            {
                ForceReload(chart, true);
            }

            foreach (var child in chart.Items)
            {
                ForceReload(child, chartTemplateKind);
            }
        }

        /// <summary>
        /// Reloads this item and every descendant, whatever their template kind.
        /// </summary>
        private void ForceReload(ChartItem chart)
        {
            ForceReload(chart, true);

            foreach (var child in chart.Items)
            {
                ForceReload(child);
            }
        }

        private bool HasData(object obj)
        {
            var dataItemCollection = ActiveItem?.DataItemCollection;
            if (dataItemCollection is null)
            {
                // No active item means nothing to chart, so this reports no data; the argument is
                // ignored and only the active item's collection counts.
                return false;
            }

            return dataItemCollection.Count > 0;
        }

        /// <summary>
        /// Rebuilds the menu from scratch on each call. Items go through the appender so the bound
        /// collection sees one batch of changes when it is disposed, not one per item.
        /// </summary>
        private void InitializeContextMenuItems(BindableCollection<NodeViewModel<ContextMenuItemViewModel>> contextMenuItems, ChartItem chartItem, bool hasZoomFunctionality)
        {
            using (var appender = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(contextMenuItems))
            {
                appender.Clear();

                if (hasZoomFunctionality)
                {
                    appender.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_ZoomAll, "Command_ZoomAllChart:CartesianChart", "icon.tower.validation.ok", chartZoomAllCommand)));
                }

                // This separator is added even without the zoom entry, so the menu can start with
                // a separator.
                appender.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator));

                // The chart-kind submenu is shown only when there is a real choice; a null item or
                // a single kind skips it. Each entry carries its kind as the command parameter.
                if (chartItem?.AvailableChartKinds.Count > 1)
                {
                    // chart kind commands

                    var chartKindMenu = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_ChartKind, "Command_ChartKind:CartesianChart", "icon.tools"));
                    foreach (var kind in chartItem.AvailableChartKinds)
                    {
                        chartKindMenu.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                                new ContextMenuItemViewModel(kind.GetTranslation(), $"Command_ChartKind:CartesianChart:{kind}", "icon.tools", chartChangeKindCommand, kind)));
                    }
                    appender.Add(chartKindMenu);
                    appender.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator)); // separator after chart kind section
                }

                appender.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_Copy, "Command_CopyChart:CartesianChart", "icon.copy", chartCopyCommand)));
                appender.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_Save, "Command_SaveChart:CartesianChart", "icon.save", chartSaveCommand)));

                // Exporting data is offered only when the item has data to export; copying and
                // saving the chart image are always offered.
                if (chartItem?.ExportData != null)
                {
                    appender.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.Chart_SaveData, "Command_SaveChartData:CartesianChart", "icon.save", chartSaveDataCommand)));
                }
            }
        }

        /// <summary>
        /// Refills the item's data for its cached template kind from the current result cache. It
        /// does nothing without a cache or a defined template, and the old data is left in place in
        /// that case.
        /// </summary>
        private void LoadChartDataItemCollection(ChartItem item)
        {
            if (GNSSKernelResultCache is null)
            {
                return;
            }

            if (item.ChartTemplate is null || item.ChartTemplate.Kind == ChartTemplateKind.Undefined)
            {
                return;
            }

            // The collection is cleared before the kind-specific fill, so a kind whose source data
            // is missing ends up empty rather than showing stale series.
            item.DataItemCollection.Clear();

            switch (item.ChartTemplate.Kind)
            {
                case ChartTemplateKind.Azimuth:
                    if (GNSSKernelResultCache.ElevationAzimuth != null)
                    {
                        ChartUtility.AddAzimuthDataItems(GNSSKernelResultCache, colormap, item);
                    }

                    break;

                case ChartTemplateKind.Elevation:
                    if (GNSSKernelResultCache.ElevationAzimuth != null)
                    {
                        ChartUtility.AddElevationDataItems(GNSSKernelResultCache, colormap, item);
                    }

                    break;

                case ChartTemplateKind.Skyplot:
                    if (GNSSKernelResultCache.ElevationAzimuth != null)
                    {
                        ChartUtility.AddSkyplotDataItems(GNSSKernelResultCache, colormap, item);
                    }

                    break;

                // SvPositions, Tracking and CycleSlips add nothing here and leave the collection
                // empty.
                case ChartTemplateKind.SvPositions:
                    break;

                case ChartTemplateKind.DilutionOfPrecision:
                    if (GNSSKernelResultCache.DOPs != null)
                    {
                        ChartUtility.AddDilutionOfPrecisionDataItems(GNSSKernelResultCache, colormap, item);
                    }

                    break;

                case ChartTemplateKind.Residuals:
                    // Residuals need both the residual data and a template of the residual type; a
                    // mismatched template yields an empty chart.
                    ResidualChartTemplate residualChartTemplate = item.ChartTemplate as ResidualChartTemplate;
                    if (GNSSKernelResultCache.Residuals != null && residualChartTemplate != null)
                    {
                        // The reference satellite is picked once and kept across reloads; it is
                        // looked up again only while it is still undefined.
                        if (Equals(referenceSatelliteId, ChartUtility.UndefinedGNSSSatelliteId))
                        {
                            referenceSatelliteId = ChartUtility.GetReferenceSatelliteId(GNSSKernelResultCache, null);
                        }

                        AddResiduals(residualChartTemplate, colormap, item);
                    }

                    break;

                case ChartTemplateKind.ObservationStatistics:
                    if (GNSSKernelResultCache.ObservationStatistic != null)
                    {
                        ChartUtility.AddObservationStatisticsDataItems(GNSSKernelResultCache, colormap, item);
                    }

                    break;

                case ChartTemplateKind.Tracking:
                    break;

                case ChartTemplateKind.TrackingStatus:
                    if (GNSSKernelResultCache.TrackingStatus != null)
                    {
                        ChartUtility.AddTrackingStatusDataItems(GNSSKernelResultCache, colormap, item);
                    }

                    break;

                case ChartTemplateKind.TrackedSatelliteCount:
                    if (GNSSKernelResultCache.TrackingStatus != null)
                    {
                        ChartUtility.AddTrackedSatelliteCountDataItems(GNSSKernelResultCache, item);
                    }

                    break;

                case ChartTemplateKind.CycleSlips:
                    break;

                case ChartTemplateKind.AmbiguityStatistics:
                    AmbiguityStatisticsChartTemplate ambiguityStatisticsChartTemplate = item.ChartTemplate as AmbiguityStatisticsChartTemplate;
                    if (GNSSKernelResultCache.AmbiguityStatistic != null && ambiguityStatisticsChartTemplate != null)
                    {
                        ChartUtility.AddAmbiguityStatistic(GNSSKernelResultCache, ambiguityStatisticsChartTemplate, item);
                    }

                    break;

                case ChartTemplateKind.SatelliteCount:
                    if (GNSSKernelResultCache.ElevationAzimuth != null)
                    {
                        ChartUtility.AddSatelliteCountDataItems(GNSSKernelResultCache, item);
                    }

                    break;

                case ChartTemplateKind.SatelliteVisibility:
                    if (GNSSKernelResultCache.ElevationAzimuth != null)
                    {
                        ChartUtility.AddSatelliteVisibilityDataItems(GNSSKernelResultCache, colormap, item);
                    }

                    break;

                case ChartTemplateKind.TimeSeries:
                    // A time series needs two caches, this one and the one it is contained in. If
                    // neither link exists there is nothing to pair, and the chart stays empty.
#if OTHER_DOMAIN_VERSION
                    if (GNSSKernelResultCache.ContainedIn == null && containedInGNSSKernelResultCache == null)
                    {
                        break;
                    }

                    TimeSeriesChartTemplate timeSeriesChartTemplate = item.ChartTemplate as TimeSeriesChartTemplate;
                    if (timeSeriesChartTemplate != null)
                    {
                        // The containing cache goes first and the contained one second. If this
                        // cache has a ContainedIn, that is the outer one and this cache is the
                        // inner. Otherwise this cache is the outer one and the stored contained
                        // cache is the inner.
                        ChartUtility.AddTimeSeriesDataItems(
                            GNSSKernelResultCache.ContainedIn ?? GNSSKernelResultCache,
                            GNSSKernelResultCache.ContainedIn != null ? GNSSKernelResultCache : containedInGNSSKernelResultCache,
                            timeSeriesChartTemplate, LinearUnitCache, colormap, item, DateTimeFormat);
                    }
#endif

                    break;
            }

            // The changes are committed to the cache before the reload, so the reload shows the
            // refilled collection even when it is empty.
#if OTHER_DOMAIN_VERSION
            WindowsUtility.CommitChangesToCache(item.DataItemCollection);
#endif
            ForceReload(item, false);
        }

        private void OnChartDataItemVisibilityChanged(object sender, ChartDataItemVisibilityChangedEventArgs e)
        {
            // Forwards the event only when something was shown or hidden.
            if (e.ShownItems != null || e.HiddenItems != null)
            {
                ChartDataItemVisibilityChanged.Invoke(sender, e);
            }
        }

        private void OnChartItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is ChartItem item)
            {
                if (string.Equals(e.PropertyName, "IsSelected"))
                {
                    // Only the selection of a leaf item switches charts. Deselection and group
                    // nodes are ignored.
                    if (!item.IsSelected || item.HasItems)
                    {
                        return;
                    }

                    // Reselecting the active item is ignored, which avoids a reload and double
                    // event subscriptions.
                    if (ActiveItem?.Equals(item) ?? false)
                    {
                        return;
                    }

                    // Handlers move from the old item to the new one, so only the active item
                    // raises selection and visibility events here.
                    if (ActiveItem != null)
                    {
                        ActiveItem.SelectionChanged -= OnSelectionChanged;
                        ActiveItem.VisibilityChanged -= OnChartDataItemVisibilityChanged;
                    }

                    ActiveItem = item;
                    // The data is loaded before the handlers are attached, so events raised while
                    // loading do not reach this control.
                    LoadChartDataItemCollection(item);

                    ActiveItem.SelectionChanged += OnSelectionChanged;
                    ActiveItem.VisibilityChanged += OnChartDataItemVisibilityChanged;
                }
                else if (string.Equals(e.PropertyName, "HasData"))
                {
                    // The empty-content text is set only when data goes missing and is never reset
                    // when data returns.
                    if (!item.HasData)
                    {
                        PART_RadCartesianChart.EmptyContent = Properties.Resources.Chart_EmptyContent;
                        PART_RadPolarChart.EmptyContent = Properties.Resources.Chart_EmptyContent;
                    }
                }
            }
        }

        private void OnGNSSChartDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A new data context discards all chart state tied to the previous one.
            Clear();
        }
    }
}
