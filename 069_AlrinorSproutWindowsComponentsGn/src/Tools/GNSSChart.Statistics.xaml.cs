using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.UserControls.Chart3D;

using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Interaction logic for GNSSChart.xaml
    /// </summary>
    public partial class GNSSChart : UserControl
    {
        #region Member functions.
        /// <summary>
        /// Update the statistics.
        /// </summary>
        private void UpdateStatistics( ChartItem item, bool initialize )
        {
            // Only the Cartesian chart is rebuilt here, so a hidden Cartesian chart skips the
            // whole rebuild, including the reset of the polar axes further down.
            if ( PART_RadCartesianChart.Visibility != Visibility.Visible )
            {
                return;
            }

            if ( item == null )
            {
                return;
            }

            // Polar items are not handled by this method; returning leaves the current chart
            // contents untouched.
            if ( !item.IsCartesianChart() )
            {
                return;
            }

            // An item with no enabled data series keeps the previous chart contents, because
            // nothing has been cleared yet at this point.
            if ( !item.DataItemCollection.Any( x => x.IsEnabled ) )
            {
                return;
            }

            // All chart, axis and resource changes below touch WPF elements, so they run on the UI
            // thread; the call is queued and can complete after this method returns.
            Execute.OnUIThreadAsync( () =>
            {
                this.ChartItem.RemoveAll();

                // Change notifications for the item's collection stay off while the chart is
                // rebuilt from it.
                item.DataItemCollection.IsNotifying = false;
                GNSSChart.Logger.Debug( "Item is processing" );

                PART_RadPolarChart.Visibility = Visibility.Collapsed;

                item.UpdateChartDataItemCollectionVisibility( );

                GNSSChart.Logger.Debug( "Item processed." );

                // Axes, series, annotations and indicators are reset before new display items are
                // added, so no series is left over from the previously shown item.
                PART_RadCartesianChart.HorizontalAxis = null;
                PART_RadCartesianChart.VerticalAxis = null;
                PART_RadCartesianChart.Series.Clear( );
                PART_RadCartesianChart.Annotations.Clear();
                PART_RadCartesianChart.Indicators.Clear( );
                PART_RadPolarChart.PolarAxis = null;
                PART_RadPolarChart.RadialAxis = null;
                PART_RadPolarChart.InvalidateVisual( );

                ChartTemplateKind kind = item.ChartTemplate.Kind;
                // A satellite-count chart without kernel result statistics is left empty rather
                // than drawn from partial data.
                if ( ( kind == ChartTemplateKind.SatelliteCount ) && !ChartUtility.HasKernelResultStatistics( item ) )
                {
                    this.ChartItem.RemoveAll();
                }
                else
                {
                    if ( item.ChartTemplate.Kind == ChartTemplateKind.Elevation
                         || item.ChartTemplate.Kind == ChartTemplateKind.SatelliteCountPerElevation )
                    {
                        // The axis label template and the date-time formats are set before the
                        // display items are added, so the new axes pick them up.
#if OTHER_DOMAIN_VERSION
                        base.Resources[@"CartesianDateTimeAxisBaselineTemplate"] = base.GetValue( GNSSChart.LabelTemplateProperty ) as DataTemplate;
                        item.ChartTemplate.FirstDateTimeFormat = GNSSChart.GetShowElevationLabelDateTime( base.GetValue( GNSSChart.DisplayLabelDateTimeProperty ) as GNSSChart );
                        item.ChartTemplate.TwoLineDateTimeFormat = TwoLineDateTimeFormat;
                        item.ChartTemplate.LastDateTimeFormat = GNSSChart.GetShowElevationLabelDateTime( base.GetValue( GNSSChart.DisplayLabelDateTimeProperty ) as GNSSChart );
#endif
                    }

#if OTHER_DOMAIN_VERSION
                    ChartItemCollection.ChartItemRecursive( this.ChartItem
                                                           , ( d, p ) => GNSSChart.AddDisplayItems( item.ChartTemplate, d, p, this, initialize ) );
#else
                    // The built chart adds an item's display items as its axes and series (GNSSChart.ChartViewUpdates UpdateChartView).
                    this.UpdateCartesianChartAxis( item );
                    this.UpdateCartesianChartSeries( item, true );
#endif
                }
            } );
        }
        #endregion
    }
}
