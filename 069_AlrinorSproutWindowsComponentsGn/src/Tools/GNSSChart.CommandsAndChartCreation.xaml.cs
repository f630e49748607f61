/*
 * Runs the GNSS chart control's commands and builds its tree of chart items from the cached kernel
 * result. Each command handler takes an untyped parameter and returns quietly when the parameter
 * or the active item doesn't fit. Otherwise it acts on the active item or on the Telerik cartesian
 * and polar charts. CreateOrUpdateCharts visits each chart family in turn, adding an item under
 * the root ChartItem when the cache has data for it and removing it when not. New items share the
 * hiddenChartDataItemCollections field and report property changes to OnChartItemPropertyChanged.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Gnss;
using Telerik.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class GNSSChart : UserControl
    {
        /// <summary>
        /// Acts only when the parameter is CalculateTripleDifferencesParameters and the active
        /// item's template shows triple-difference residuals.
        /// </summary>
        private void CalculateTripleDifferences(object obj)
        {
            if (!(obj is CalculateTripleDifferencesParameters parameters)) return;

            if (!(this.ActiveItem?.ChartTemplate is ResidualChartTemplate residualChartTemplate)) return;
            if (residualChartTemplate.ResidualKind != ResidualKind.TripleDifferences) return;

            // Stored before the calculation because the private overload reads this field rather
            // than taking the satellite as an argument.
            this.referenceSatelliteId = parameters.ReferenceSatellite;

            // The residual charts are reloaded before the new residuals are pushed, and ActiveItem
            // is checked again afterwards since the reload and calculation run in between.
            this.ForceReload(this.ChartItem, ChartTemplateKind.Residuals);

            Dictionary<GNSSSatelliteId, List<GNSSResidual>> tripleDifferenceResiduals =
                this.CalculateTripleDifferences(parameters.Residuals);

            if (this.ActiveItem is null) return;

            this.UpdateResiduals(tripleDifferenceResiduals);

            this.UpdateStatistics(this.ActiveItem, false);

            // Statistics and title are refreshed only after the residuals are replaced, so they
            // describe the triple differences.
            this.UpdateResidualsTitle(this.ActiveItem);
        }

        private Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateTripleDifferences(
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals)
        {
            // Uses the referenceSatelliteId field, so callers must set it first, as the command
            // handler does.
            return new GNSSKernel().CalculateResidualTripleDifferences(residuals, this.referenceSatelliteId);
        }

        private void ChartChangeKind(object obj)
        {
            // Returns unless the value is a ChartKind that differs from the current kind, is
            // listed in AvailableChartKinds, and the item is cartesian.
            if (!(obj is ChartKind chartKind)) return;

            if (this.activeItem is null) return;

            if (chartKind == this.activeItem.ChartKind) return;

            if (!this.activeItem.AvailableChartKinds.Contains(chartKind)) return;

            if (!this.activeItem.IsCartesianChart()) return;

            // isUpdating stays true until the UI-thread work below finishes, including the detach
            // and reattach of the item.
            this.isUpdating = true;

            Execute.OnUIThread(
                () =>
                {
                    // The parent is found before removal so the item goes back under the same
                    // parent once its kind is changed and its series are rebuilt.
                    ChartItem parent = ChartUtility.GetParent(this.activeItem);

                    this.RemoveChartItem(this.activeItem, parent);

                    this.activeItem.ChartKind = chartKind;

                    this.PART_RadCartesianChart.Series.Clear();

                    this.AddFeatures(this.activeItem);

                    parent.AddChild(this.activeItem);

                    this.isUpdating = false;
                });
        }

        private void ChartCopy(object obj)
        {
            ChartUtility.CopyToClipboard(this.CurrentChartElement);
        }

        private void ChartSave(object obj)
        {
            ChartUtility.SaveToImage(this.CurrentChartElement);
        }

        private void ChartSaveData(object obj)
        {
            ChartUtility.SaveToData(this.ActiveItem);
        }

        private void ChartZoomAll(object obj)
        {
            // A zoom of 1 by 1 shows the full data range on both axes.
            this.PART_RadCartesianChart.Zoom = new Size(1d, 1d);
        }

        private void Clear()
        {
            // Both caches are dropped first, so CreateOrUpdateCharts sees no data and removes
            // every data-driven chart item.
            this.GNSSKernelResultCache = null;

            this.containedInGNSSKernelResultCache = null;

            this.ChartItem.ClearData();

            this.CreateOrUpdateCharts();

            this.PART_RadCartesianChart.Series.Clear();

            this.PART_RadCartesianChart.Annotations.Clear();

            this.PART_RadCartesianChart.Indicators.Clear();

            // Each axis is replaced only if one is set, and its DataContext is detached first so
            // the old axis stops holding the data.
            if (!(this.PART_RadCartesianChart.HorizontalAxis is null))
            {
                this.PART_RadCartesianChart.HorizontalAxis.DataContext = null;

                this.PART_RadCartesianChart.HorizontalAxis = new LinearAxis();
            }

            if (!(this.PART_RadCartesianChart.VerticalAxis is null))
            {
                this.PART_RadCartesianChart.VerticalAxis.DataContext = null;

                this.PART_RadCartesianChart.VerticalAxis = new LinearAxis();
            }

            this.PART_RadCartesianChart.InvalidateVisual();

            // Both charts are hidden after the reset, and their context-menu items are cleared at
            // the end.
            this.PART_RadCartesianChart.Visibility = Visibility.Collapsed;

            this.PART_RadPolarChart.Series.Clear();

            if (!(this.PART_RadPolarChart.PolarAxis is null))
            {
                this.PART_RadPolarChart.PolarAxis.DataContext = null;

                this.PART_RadPolarChart.PolarAxis = new PolarAxis();
            }

            if (!(this.PART_RadPolarChart.RadialAxis is null))
            {
                this.PART_RadPolarChart.RadialAxis.DataContext = null;

                this.PART_RadPolarChart.RadialAxis = new NumericRadialAxis();
            }

            this.PART_RadPolarChart.InvalidateVisual();

            this.PART_RadPolarChart.Visibility = Visibility.Collapsed;

            this.RadCartesianChartMenuItems.Clear();

            this.RadPolarChartMenuItems.Clear();
        }

        private void CreateOrUpdateChartItem(
            ChartTemplateKind chartTemplateKind,
            ChartItem parent,
            bool hasData,
            string horizontalUnitAbbreviation = null,
            string verticalUnitAbbreviation = null)
        {
            // At most one item per template kind is expected under a parent, and the first match
            // is taken.
            ChartItem chartItem = parent.Items.FirstOrDefault(ci => ci.ChartTemplate.Kind == chartTemplateKind);

            // Repeated calls are harmless: with data an existing item is left untouched; without
            // data any existing item is removed.
            if (hasData)
            {
                if (!(chartItem is null)) return;

                chartItem = ChartTemplate.CreateChartItem(
                    chartTemplateKind,
                    horizontalUnitAbbreviation,
                    verticalUnitAbbreviation);

                // Every created item shares the same hidden-collections object, so hiding data in
                // one chart applies to the others.
                chartItem.HiddenChartDataItemCollections = this.hiddenChartDataItemCollections;

                ((PropertyChangedBase)chartItem).PropertyChanged += this.OnChartItemPropertyChanged;

                parent.AddChild(chartItem);
            }
            else if (!(chartItem is null))
            {
                this.RemoveChartItem(chartItem, parent);
            }
        }

        private void CreateOrUpdateCharts()
        {
            // The families below are visited in a fixed order, which decides the order children
            // are added under the root.
            this.ForceReload(this.ChartItem);

            this.CreateOrUpdateChartsTracking();

            this.CreateOrUpdateChartsSvPositions();

            this.CreateOrUpdateChartItem(
                ChartTemplateKind.ObservationStatistics,
                this.ChartItem,
                ChartUtility.HasKernelResultStatistics(this.GNSSKernelResultCache));

            this.CreateOrUpdateChartsAmbiguityStatistics();

            this.CreateOrUpdateChartsResiduals();

            this.CreateOrUpdateChartsTimeSeries();

            // The empty-content message is set only when no item remains; it is not reset here
            // when items exist.
            if (this.ChartItem.Items.Count == 0)
            {
                this.PART_RadCartesianChart.EmptyContent = Properties.Resources.Chart_EmptyContent;

                this.PART_RadPolarChart.EmptyContent = Properties.Resources.Chart_EmptyContent;
            }
        }

        private void CreateOrUpdateChartsAmbiguityStatistics()
        {
            ChartItem ambiguityItem = this.ChartItem.Items.FirstOrDefault(i => i.IsAmbiguityStatistic());

            IGNSSAmbiguityStatistic ambiguityStatistic = this.GNSSKernelResultCache?.AmbiguityStatistic;

            // Without an ambiguity statistic in the cache, any existing group is removed; with
            // one, an existing group is kept as is.
            if (ambiguityStatistic is null)
            {
                if (!(ambiguityItem is null)) this.RemoveChartItem(ambiguityItem, this.ChartItem);

                return;
            }

            if (!(ambiguityItem is null)) return;

            ambiguityItem = new ChartItem { Name = Properties.Resources.Chart_Ambiguity, Title = Properties.Resources.Chart_Ambiguity };

            ambiguityItem.ChartTemplate = new ChartTemplate { Kind = ChartTemplateKind.AmbiguityStatistics };

            // One child is created for each kind returned by GetValidAmbiguityStatisticsKind, each
            // wired like the items from CreateOrUpdateChartItem.
            foreach (AmbiguityStatisticsKind chartKind in AmbiguityStatisticsChartTemplate
                .GetValidAmbiguityStatisticsKind())
            {
                AmbiguityStatisticsChartTemplate chartTemplate = new AmbiguityStatisticsChartTemplate
                    { Kind = ChartTemplateKind.AmbiguityStatistics };

                chartTemplate.AmbiguityStatisticsKind = chartKind;

                ChartItem chartItem = AmbiguityStatisticsChartTemplate.CreateChartItem(chartTemplate, null, null);

                chartItem.HiddenChartDataItemCollections = this.hiddenChartDataItemCollections;

                ambiguityItem.AddChild(chartItem);

                ((PropertyChangedBase)chartItem).PropertyChanged += this.OnChartItemPropertyChanged;
            }

            // The group item is subscribed as well, so its own property changes reach the same
            // handler as its children's.
            ambiguityItem.PropertyChanged += this.OnChartItemPropertyChanged;

            this.ChartItem.AddChild(ambiguityItem);
        }
    }
}
