using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Interaction logic for GNSSChart.xaml
    /// </summary>
    public partial class GNSSChart : UserControl
    {
        private void AddResiduals( ResidualChartTemplate residualChartTemplate, ColormapBrush colormapBrush, ChartItem item )
        {
            Func<double, double, bool> valueComparer = ( x, y ) => x == y;
            Func<DateTime, DateTime, bool> timeComparer = ( x, y ) => x == y;
            // With no cached parameters the interval falls back to 2 seconds.
#if OTHER_DOMAIN_VERSION
            double maximumTimeDifferenceForConnectPointsInSeconds =
                ( GNSSKernelResultCache?.Parameters?.ObservationIntervalInMilliseconds / 1000d ) ?? 2d;
#else
            double maximumTimeDifferenceForConnectPointsInSeconds = 2d;
#endif

            if ( GNSSKernelResultCache.CycleSlips is { } )
            {
                // The cycle slip decorator is a point chart layered over the residual lines and
                // shares the hidden-collection set.
                item.Decorator = new ChartItem()
                {
                    ChartTemplate = new ChartTemplate() { Kind = ChartTemplateKind.CycleSlips },
                    ChartKind = ChartKind.Point,
                    HiddenChartDataItemCollections = hiddenChartDataItemCollections,
                };
            }
            else
            {
                item.Decorator = null;
            }

            item.ChartKind = ChartKind.AggregatedLine;

            // An observable with no residuals leaves the item with its decorator set and its chart
            // kind changed, but adds no series.
            if ( !GNSSKernelResultCache.Residuals.TryGetValue( new GNSSObservable( residualChartTemplate.FrequencyBand,
                                                                                   residualChartTemplate.ObservableKind ),
                                                               out Dictionary<GNSSSatelliteId, List<GNSSResidual>>? residuals ) )
            {
                return;
            }

            // reference satellite might not be available at all
            if ( ! residuals.ContainsKey( referenceSatelliteId ) )
            {
                // When the current reference is missing for this observable, a substitute is
                // chosen from the satellites that do have residuals; the field is overwritten for
                // later calls.
                referenceSatelliteId = ChartUtility.GetReferenceSatelliteId( GNSSKernelResultCache,
                                                                             residuals.Keys.ToHashSet() );
            }

            var orderedResiduals = residuals;
            ResidualKind residualKind = residualChartTemplate.ResidualKind;
            if ( residualKind == ResidualKind.DoubleDifferences )
            {
                orderedResiduals = CalculateDoubleDifferences( residuals );
            }
            else if ( residualKind == ResidualKind.TripleDifferences )
            {
                orderedResiduals = CalculateTripleDifferences( residuals );
            }

            // The differencing step can return null, and in that case nothing is drawn.
            if ( orderedResiduals is null )
            {
                return;
            }

            if ( !orderedResiduals.ContainsKey( referenceSatelliteId ) )
            {
                // An empty series is added for the reference satellite so it still appears in the
                // legend even when it has no differenced data of its own.
                orderedResiduals.Add( referenceSatelliteId, new List<GNSSResidual>() );
            }

            int hiddenChartDataItemCount = 0;
            foreach ( KeyValuePair<GNSSSatelliteId, List<GNSSResidual>> keyValuePair in orderedResiduals.OrderBy( _ => _.Key, GNSSSatelliteIdComparer.Instance ) )
            {
                // Colors are spread over the colormap by position in the sorted order; the first
                // series gets Count/Count and later ones step down toward zero.
                SolidColorBrush brush = ChartUtility.GetBrush( colormapBrush, ( double ) ( orderedResiduals.Count - hiddenChartDataItemCount ), 0, ( ( double ) orderedResiduals.Count ) );
                var satelliteId = keyValuePair.Key;
                ChartDataItemCollection chartDataItemCollection = new ChartDataItemCollection( satelliteId.ToString() )
                {
                    IsEnabled = true,
                    Color = brush.Color,
                    GroupName = satelliteId.GetConstellationName(),
                };

                // Under double or triple differences the reference satellite's series is turned
                // off and flagged; it is matched by header text, which is the satellite id string.
                if ( ( residualKind == ResidualKind.DoubleDifferences || residualKind == ResidualKind.TripleDifferences )
                     && string.Equals( referenceSatelliteId.ToString(),
                                       chartDataItemCollection.Header ) )
                {
                    chartDataItemCollection.IsEnabled = false;
                    chartDataItemCollection.IsReferenceSatellite = true;
                }
                else
                {
                    chartDataItemCollection.IsEnabled = true;
                }

                if ( residualKind == ResidualKind.DoubleDifferences )
                {
                    chartDataItemCollection.ContextMenuHeader = Properties.Resources.Chart_SetAsReferenceSatellite;
                    chartDataItemCollection.ContextMenuCommand = calculateDoubleDifferencesCommand;
                    // The context menu carries the undifferenced residuals, so picking a new
                    // reference recomputes from the raw data and not from the differences.
                    chartDataItemCollection.ContextMenuCommandParameter = new CalculateDoubleDifferencesParameters( residuals, satelliteId );
                }
                else if ( residualKind == ResidualKind.TripleDifferences )
                {
                    chartDataItemCollection.ContextMenuHeader = Properties.Resources.Chart_SetAsReferenceSatellite;
                    chartDataItemCollection.ContextMenuCommand = calculateTripleDifferencesCommand;
                    chartDataItemCollection.ContextMenuCommandParameter = new CalculateTripleDifferencesParameters( residuals, satelliteId );
                }

                List<GNSSCycleSlip>? cycleSlips = null;
                ChartDataItemCollection? cycleSlipCollection = null;
                if ( GNSSKernelResultCache.CycleSlips is { }
                     && GNSSKernelResultCache.CycleSlips.TryGetValue( satelliteId, out var cycleSlipsByFrequencyBand )
                     && cycleSlipsByFrequencyBand.TryGetValue( residualChartTemplate.FrequencyBand, out var sortedCycleSlips ) )
                {
                    cycleSlips = new List<GNSSCycleSlip>( sortedCycleSlips );
                    cycleSlipCollection = new ChartDataItemCollection( satelliteId.ToString() )
                    {
                        IsEnabled = true,
                        Color = brush.Color,
                        GroupName = satelliteId.GetConstellationName(),
                    };
                    // uiRefresh is false so the chart is not redrawn for each satellite inside the
                    // loop.
                    item.Decorator.Add( cycleSlipCollection, isNotifying: false );
                }

                AverageNullableSampling dataSource = new( chartDataItemCollection,
                                                          ( keyValuePair.Value.Count <= 1000 ? 1 : ( keyValuePair.Value.Count / 1000 + 1 ) ),
                                                          valueComparer,
                                                          timeComparer );

                double epoch = double.NaN;
                foreach ( var residual in keyValuePair.Value )
                {
                    // NaN and infinite residuals are skipped before any sample is added, and they
                    // do not move the last-epoch marker used for gap detection.
                    if ( double.IsNaN( residual.ResidualValue ) )
                    {
                        continue;
                    }

                    if ( double.IsInfinity( residual.ResidualValue ) )
                    {
                        continue;
                    }

                    if ( item.Decorator is { } && cycleSlips is { } && cycleSlips.Count > 0 )
                    {
                        // Cycle slips are consumed in list order; the first slip at or before this
                        // epoch is plotted on this residual and then removed, so each slip is
                        // marked only once.
                        GNSSCycleSlip? cycleSlip = cycleSlips.FirstOrDefault( x => x.Epoch.DateTimeToUtc() <= residual.Epoch.DateTimeToUtc() );
                        if ( cycleSlip?.Epoch != null )
                        {
                            // The slip point takes the residual's value scaled by LinearUnitCache,
                            // like the line, and it shares the series color.
                            cycleSlipCollection.Add( new ChartDataItem<DateTime, double?>
                                                     {
                                                         XValue = residual.Epoch.ToDateTime( DateTimeKind.Local ),
                                                         YValue = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance( residual.ResidualValue, LinearUnitCache ),
                                                         Color = cycleSlipCollection.Color,
                                                     },
                                                     false );
                            cycleSlips.Remove( cycleSlip.Value );
                        }
                    }

                    if ( !double.IsNaN( epoch ) )
                    {
                        var currentEpoch = residual.Epoch.ToDouble();
                        // The gap threshold is the observation interval plus two seconds of slack;
                        // with a 1000 ms interval, epochs more than 3 s apart count as a gap.
                        if ( ( currentEpoch - epoch ) > ( maximumTimeDifferenceForConnectPointsInSeconds + 2 ) )
                        {
                            // A null sample between two distant epochs breaks the plotted line, so
                            // separate data spans are not joined across the gap.
                            dataSource.AddSample( residual.Epoch.ToDateTime( DateTimeKind.Local ), null, double.NaN );
                        }
                    }

                    dataSource.AddSample(
                        residual.Epoch.ToDateTime( DateTimeKind.Local ),
                        ( Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance( residual.ResidualValue, LinearUnitCache ) ),
                        residual.ResidualValue );

                    // Only epochs that were actually plotted are remembered for the gap check.
                    epoch = residual.Epoch.ToDouble();
                }

                item.Add( dataSource.Collection, isNotifying: false );
                hiddenChartDataItemCount++;
            }
        }

        private Dictionary<GNSSSatelliteId, List<GNSSResidual>> CalculateDoubleDifferences( Dictionary<GNSSSatelliteId, List<GNSSResidual>> residuals )
        {
            GNSSKernel kernel = new();
            // A new kernel is created on every call; it differences against the current
            // referenceSatelliteId field.
            return kernel.CalculateResidualDoubleDifferences( residuals, referenceSatelliteId );
        }

        private void CalculateDoubleDifferences( object obj )
        {
            if ( obj is CalculateDoubleDifferencesParameters parameters )
            {
                var data = parameters.Residuals;
                // The reference is set before the reload and before recomputing, because
                // CalculateDoubleDifferences reads the field.
                referenceSatelliteId = parameters.ReferenceSatellite;
                ForceReload( ChartItem, ChartTemplateKind.Residuals );
                var mock = CalculateDoubleDifferences( data );
                if ( mock is null )
                {
                    return;
                }

                if ( ActiveItem?.ChartTemplate is not ResidualChartTemplate residualChartTemplate )
                {
                    return;
                }

                // check residual kind
                if ( residualChartTemplate.ResidualKind != ResidualKind.DoubleDifferences )
                {
                    return;
                }

                ActiveItem.UpdateChartDataItemCollectionVisibility();
                UpdateResiduals( mock );
                UpdateStatistics( ActiveItem, false );
                UpdateResidualsTitle( ActiveItem );
            }
        }
    }
}
