/*
 * Builds and keeps up to date the chart item tree under the control's root ChartItem from the
 * cached GNSS kernel result. It holds residual charts nested by residual kind, observable kind and
 * frequency band, plus satellite position charts: sky plot, azimuth and elevation. Each method
 * reads its part of GNSSKernelResultCache and removes its nodes when that part is null. Otherwise
 * it finds existing nodes by their Id strings and creates only the missing ones, so repeated calls
 * update the tree in place instead of rebuilding it. Each node created here is subscribed to
 * OnChartItemPropertyChanged, and residual band nodes all share the control's
 * hiddenChartDataItemCollections.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using System.Linq;
    using System.Windows.Controls;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Interaction logic for GNSSChart.xaml
    /// </summary>
    public partial class GNSSChart : UserControl
    {
        /// <summary>
        /// Creates or updates residuals charts.
        /// </summary>
        private void CreateOrUpdateChartsResiduals()
        {
            // Looks up the residuals group by its fixed Id among the root's direct children; it is
            // null on the first call or after the group was removed.
            ChartItem residualsChartItem = this.ChartItem.Items.FirstOrDefault(chartItem => chartItem.Id == ResidualChartTemplate.ResidualId);

            var gnssKernelResultCacheResiduals = GNSSKernelResultCache?.Residuals;
            if (gnssKernelResultCacheResiduals == null)
            {
                // With no residuals in the cache the whole group is dropped; residualsChartItem is
                // null here if the group never existed.
                RemoveChartItem(residualsChartItem, this.ChartItem);
                return;
            }

            if (residualsChartItem == null)
            {
                residualsChartItem = new ChartItem
                {
                    Id = ResidualChartTemplate.ResidualId,
                    Text = Properties.Resources.Chart_ObservationsResiduals,
                    Template = new ChartTemplate { Kind = ChartTemplateKind.Residuals },
                };
                this.ChartItem.Add(residualsChartItem);
                residualsChartItem.PropertyChanged += OnChartItemPropertyChanged;
            }

            // These three sets decide which nodes are kept. Valid residual kinds come from the
            // whole cache, while observable kinds and frequency bands are gathered from the
            // residual dictionary keys. The number of valid kinds also picks the layout: with
            // exactly one, band nodes hang directly under the group; with more, each kind gets its
            // own node.
            var validResidualKind = ChartUtility.GetValidResidualKind(GNSSKernelResultCache);
            var availableObservableKind = ChartUtility.GetAvailableObservableKind(gnssKernelResultCacheResiduals.Keys);
            var availableFrequencyBand = ChartUtility.GetAvailableFrequencyBand(gnssKernelResultCacheResiduals.Keys);

            // Walks every kind the template knows, not only the valid ones, so nodes for kinds
            // that are no longer valid get removed.
            foreach (var residualKind in ResidualChartTemplate.GetValidResidualKind())
            {
                if (!validResidualKind.Contains(residualKind))
                {
                    // ToList takes a snapshot, so removals made by RemoveChartItem do not change
                    // the sequence being enumerated. Only direct children of the group are checked
                    // for the stale kind.
                    foreach (var item in residualsChartItem.Items.ToList())
                    {
                        var itemTemplate = item.Template as ResidualChartTemplate;
                        if (itemTemplate == null || itemTemplate.ResidualKind != residualKind)
                        {
                            continue;
                        }

                        RemoveChartItem(item, residualsChartItem);
                    }

                    continue;
                }

                ChartItem residualKindChartItem;
                // If more than one residual kind is valid and every child of the root carries this
                // residual kind, the root itself serves as the kind level. This is the flattened
                // layout left by an earlier pass with a single valid kind, so nodes are found again
                // instead of being created twice.
                if (validResidualKind.Count > 1 && residualsChartItem.Items.Count > 0 && residualsChartItem.Items.All(chartItem => (chartItem.Template as ResidualChartTemplate)?.ResidualKind == residualKind))
                {
                    residualKindChartItem = residualsChartItem;
                }
                else
                {
                    // For a residual kind K the kind node's Id is "[" + ResidualId + "]K".
                    residualKindChartItem = residualsChartItem.Items.FirstOrDefault(chartItem => chartItem.Id == $"[{ResidualChartTemplate.ResidualId}]{residualKind}");
                }

                // With a single valid kind no kind node is created, so residualKindChartItem stays
                // null unless a node with this Id survives from an earlier pass. While it is null,
                // the observable level is skipped and observableKindChartItem stays null.
                if (residualKindChartItem == null && validResidualKind.Count > 1)
                {
                    var residualKindChartTemplate = new ResidualChartTemplate
                    {
                        Kind = ChartTemplateKind.Residuals,
                        ResidualKind = residualKind,
                    };
                    residualKindChartItem = ResidualChartTemplate.CreateChartItem(residualKindChartTemplate, null, null);
                    residualsChartItem.Add(residualKindChartItem);
                    residualKindChartItem.PropertyChanged += OnChartItemPropertyChanged;
                }

                foreach (var observableKind in ResidualChartTemplate.GetValidObservableKind())
                {
                    ChartItem observableKindChartItem = null;
                    if (residualKindChartItem != null)
                    {
                        var observableKindChartTemplate = new ResidualChartTemplate
                        {
                            Kind = ChartTemplateKind.Residuals,
                            ResidualKind = residualKind,
                            ObservableKind = observableKind,
                        };

                        // Same flattening rule one level down: if every child already has this
                        // observable kind and none of them is the observable node, the kind node
                        // itself stands in for the observable level.
                        if (residualKindChartItem.Items.Count > 0 && residualKindChartItem.Items.All(chartItem => (chartItem.Template as ResidualChartTemplate)?.ObservableKind == observableKind) && !residualKindChartItem.Items.Any(chartItem => chartItem.Id == $"[{ResidualChartTemplate.ResidualId}-{observableKindChartTemplate.ObservableKind}]{observableKindChartTemplate.ResidualKind}"))
                        {
                            observableKindChartItem = residualKindChartItem;
                        }
                        else
                        {
                            observableKindChartItem = residualKindChartItem.Items.FirstOrDefault(chartItem => chartItem.Id == $"[{ResidualChartTemplate.ResidualId}-{observableKindChartTemplate.ObservableKind}]{observableKindChartTemplate.ResidualKind}");
                        }

                        // The lookup runs before this check so that a stale observable node is
                        // removed once its kind disappears from the residual keys; the node passed
                        // here may be null.
                        if (!availableObservableKind.Contains(observableKind))
                        {
                            RemoveChartItem(observableKindChartItem, residualKindChartItem);
                            continue;
                        }

                        if (observableKindChartItem == null)
                        {
                            observableKindChartItem = ResidualChartTemplate.CreateChartItem(observableKindChartTemplate, null, null);
                            residualKindChartItem.Add(observableKindChartItem);
                            observableKindChartItem.PropertyChanged += OnChartItemPropertyChanged;
                        }
                    }

                    foreach (var frequencyBand in ResidualChartTemplate.GetValidFrequencyBand())
                    {
                        var frequencyBandChartTemplate = new ResidualChartTemplate
                        {
                            Kind = ChartTemplateKind.Residuals,
                            ResidualKind = residualKind,
                            FrequencyBand = frequencyBand,
                            ObservableKind = observableKind,
                        };

                        // With one valid kind the group is the parent, so a null
                        // observableKindChartItem is never used. With more than one,
                        // residualKindChartItem is always found or created, and an unavailable
                        // observable kind has already hit continue, so observableKindChartItem is
                        // non-null here.
                        ChartItem parentChartItem = validResidualKind.Count == 1 ? residualsChartItem : observableKindChartItem;
                        // For observable O, residual kind K and band B the Id is "[" + ResidualId
                        // + "-O]KB", so the Id is unique per combination under a parent.
                        ChartItem frequencyBandChartItem = parentChartItem.Items.FirstOrDefault(chartItem => chartItem.Id == $"[{ResidualChartTemplate.ResidualId}-{frequencyBandChartTemplate.ObservableKind}]{frequencyBandChartTemplate.ResidualKind}{frequencyBandChartTemplate.FrequencyBand}");

                        // Observable kinds and bands are checked as separate sets. A band node is
                        // therefore kept when both values occur somewhere among the keys, even if
                        // never in the same key.
                        if (!availableObservableKind.Contains(observableKind) || !availableFrequencyBand.Contains(frequencyBand))
                        {
                            RemoveChartItem(frequencyBandChartItem, parentChartItem);
                            continue;
                        }

                        if (frequencyBandChartItem == null)
                        {
                            // The unit abbreviation is read from LinearUnitCache only when a node
                            // is created; existing band nodes are not updated here.
                            frequencyBandChartItem = ResidualChartTemplate.CreateChartItem(
                                frequencyBandChartTemplate,
                                string.Empty,
                                Abbreviation.Get(LinearUnitCache));
                            // Every band node gets the same collection instance held by the
                            // control, so hiding data in one is shared by all of them.
                            frequencyBandChartItem.HiddenChartDataItemCollections = hiddenChartDataItemCollections;
                            frequencyBandChartItem.PropertyChanged += OnChartItemPropertyChanged;
                            parentChartItem.Add(frequencyBandChartItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates or updates sky plot charts.
        /// </summary>
        private void CreateOrUpdateChartsSvPositions()
        {
            // The sky plot group is identified by the enum name of SvPositions.
            ChartItem svPositionsChartItem = this.ChartItem.Items.FirstOrDefault(chartItem => chartItem.Id == ChartTemplateKind.SvPositions.ToString());

            var gnssKernelResultCacheElevationAzimuth = GNSSKernelResultCache?.ElevationAzimuth;
            if (gnssKernelResultCacheElevationAzimuth == null)
            {
                // Without elevation/azimuth data the group and the three charts are removed. The
                // charts are searched under the group in categorized mode and under the root
                // otherwise.
                RemoveChartItem(ChartTemplateKind.SvPositions, this.ChartItem);
                RemoveChartItem(ChartTemplateKind.Elevation, IsCategorized ? svPositionsChartItem : this.ChartItem);
                RemoveChartItem(ChartTemplateKind.Azimuth, IsCategorized ? svPositionsChartItem : this.ChartItem);
                RemoveChartItem(ChartTemplateKind.Skyplot, IsCategorized ? svPositionsChartItem : this.ChartItem);
                return;
            }

            // The group is only created in categorized mode; uncategorized, the charts sit
            // directly under the root and svPositionsChartItem keeps whatever the lookup returned.
            if (IsCategorized && svPositionsChartItem == null)
            {
                svPositionsChartItem = new ChartItem
                {
                    Id = ChartTemplateKind.SvPositions.ToString(),
                    Text = Properties.Resources.Chart_SVPositions,
                    Template = new ChartTemplate { Kind = ChartTemplateKind.SvPositions },
                };
                svPositionsChartItem.PropertyChanged += OnChartItemPropertyChanged;
                this.ChartItem.Add(svPositionsChartItem);
            }

            // Each call finds or creates the chart of that kind under the chosen parent, with
            // degrees as the unit. Elevation passes the degree abbreviation where Skyplot and
            // Azimuth pass an empty string.
            CreateOrUpdateChartItem(ChartTemplateKind.Skyplot, IsCategorized ? svPositionsChartItem : this.ChartItem, true, string.Empty, Abbreviation.Get(AngularUnit.Degree));
            CreateOrUpdateChartItem(ChartTemplateKind.Azimuth, IsCategorized ? svPositionsChartItem : this.ChartItem, true, string.Empty, Abbreviation.Get(AngularUnit.Degree));
            CreateOrUpdateChartItem(ChartTemplateKind.Elevation, IsCategorized ? svPositionsChartItem : this.ChartItem, true, Abbreviation.Get(AngularUnit.Degree), Abbreviation.Get(AngularUnit.Degree));
        }
    }
}
