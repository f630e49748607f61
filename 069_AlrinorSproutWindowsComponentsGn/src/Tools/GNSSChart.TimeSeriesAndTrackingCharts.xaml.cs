using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
  ///<summary>
  /// The GNSSChart.
  /// </summary>
  public partial class GNSSChart : UserControl
  {
    private void CreateOrUpdateChartsTimeSeries()
    {
      var chartItem = ChartItem.Items.FirstOrDefault(x => x.ChartTemplate.Kind == ChartTemplateKind.TimeSeries);

      int positionCount;
      int containedInPositionCount;

      // Position counts include only fixed solutions; float solutions are excluded. The related
      // count comes from the separate cache when one is set, otherwise from the current result's
      // ContainedIn.
#if OTHER_DOMAIN_VERSION
      if (containedInGNSSKernelResultCache == null)
      {
        positionCount = GNSSKernelResultCache?.Positions?.Count(x => !x.IsFloatSolution) ?? 0;
        containedInPositionCount = GNSSKernelResultCache?.ContainedIn?.Positions?.Count(x => !x.IsFloatSolution) ?? 0;
      }
      else
      {
        containedInPositionCount = containedInGNSSKernelResultCache?.Positions?.Count(x => !x.IsFloatSolution) ?? 0;
        positionCount = GNSSKernelResultCache?.Positions?.Count(x => !x.IsFloatSolution) ?? 0;
      }
#else
      // The built IGNSSKernelResult has no ContainedIn link nor a float flag on its positions: the related result is the separate cache.
      positionCount = GNSSKernelResultCache?.Positions?.Count ?? 0;
      containedInPositionCount = containedInGNSSKernelResultCache?.Positions?.Count ?? 0;
#endif

      // The time-series tree is built only when both sides hold at least one fixed position.
      // Otherwise the whole tree is removed, even if one side has fixes.
      if (positionCount > 0 && containedInPositionCount > 0)
      {
        if (chartItem == null)
        {
          chartItem = new ChartItem()
          { 
            Name = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_PositionsResiduals,
            Title = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_PositionsResiduals,
            ChartTemplate = new ChartTemplate() { Kind = ChartTemplateKind.TimeSeries }
          };

          ChartItem.Add(chartItem);
          chartItem.PropertyChanged += OnChartItemPropertyChanged;
        }

        // Each level below is looked up before it is created, so repeated calls leave existing
        // items and their handlers as they are. A handler is attached only to an item created
        // here.
        foreach (var referenceKind in TimeSeriesChartTemplate.GetValidTimeSeriesReferenceKind())
        {
          var chartItemReference = chartItem.Items.FirstOrDefault(x => (x.ChartTemplate as TimeSeriesChartTemplate)?.TimeSeriesReferenceKind == referenceKind);

          if (chartItemReference == null)
          {
            var template = new TimeSeriesChartTemplate();
            template.UpdateChartTemplateType(ChartTemplateKind.TimeSeries);
            template.UpdateReferenceKind(referenceKind);

            chartItemReference = TimeSeriesChartTemplate.CreateChartItem(template);
            chartItem.Add(chartItemReference);
            chartItemReference.PropertyChanged += OnChartItemPropertyChanged;
          }

          var plotTypeChartTemplate = new TimeSeriesChartTemplate();
          plotTypeChartTemplate.UpdateChartTemplateType(ChartTemplateKind.TimeSeries);

          // There is one plot-type node per reference kind, matched by Kind alone.
          var chartItemPlotType = chartItemReference.Items.FirstOrDefault(x => x.ChartTemplate.Kind == plotTypeChartTemplate.Kind);

          if (chartItemPlotType == null)
          {
            chartItemPlotType = TimeSeriesChartTemplate.CreateChartItem(plotTypeChartTemplate);
            chartItemReference.Add(chartItemPlotType);
            chartItemPlotType.PropertyChanged += OnChartItemPropertyChanged;
          }

          foreach (var resultKind in TimeSeriesChartTemplate.GetValidTimeSeriesResultKind())
          {
            TimeSeriesChartTemplate resultKindChartTemplate;

            resultKindChartTemplate = new TimeSeriesChartTemplate();
            resultKindChartTemplate.UpdateChartTemplateType(ChartTemplateKind.TimeSeries);
            resultKindChartTemplate.UpdateReferenceKind(referenceKind);
            resultKindChartTemplate.ResultKind = resultKind;

            // Result nodes are matched by result kind within this plot-type node.
            var chartResultTitle = chartItemPlotType.Items.FirstOrDefault(x => (x.ChartTemplate as TimeSeriesChartTemplate)?.TimeSeriesResultKind == resultKindChartTemplate.ResultKind);

            if (chartResultTitle == null)
            {
              // The X title always uses the linear unit. The Y title gets it only for LocalGrid,
              // and other result kinds get no default Y title.
              chartResultTitle = TimeSeriesChartTemplate.CreateChartItem(resultKindChartTemplate, defaultYTitle: resultKind == TimeSeriesResultKind.LocalGrid ? LinearUnitCache : null, defaultXTitle: LinearUnitCache);
              chartItemPlotType.Add(chartResultTitle);
              chartResultTitle.PropertyChanged += OnChartItemPropertyChanged;
            }
          }
        }
      }
      else
      {
        RemoveChartItem(chartItem, ChartItem);
      }
    }

    private void CreateOrUpdateChartsTracking()
    {
      var chartItem = ChartItem.Items.FirstOrDefault(x => x.ChartTemplate.Kind == ChartTemplateKind.Tracking);

      // With categorization, charts live under the Tracking group. Without it, they sit directly
      // in the root. Removal must target the same parent that creation used.
      if (GNSSKernelResultCache?.TrackingStatus == null)
      {
        RemoveChartItem(ChartTemplateKind.SignalStrengthAndQuality, IsCategorized ? chartItem : ChartItem);
        RemoveChartItem(ChartTemplateKind.TrackingStatus, IsCategorized ? chartItem : ChartItem);
      }

      if (GNSSKernelResultCache?.DOPs == null)
      {
        RemoveChartItem(ChartTemplateKind.DilutionOfPrecision, IsCategorized ? chartItem : ChartItem);
      }

      if (GNSSKernelResultCache?.ElevationAzimuth == null)
      {
        RemoveChartItem(ChartTemplateKind.SatelliteCount, IsCategorized ? chartItem : ChartItem);
        RemoveChartItem(ChartTemplateKind.SatelliteVisibility, IsCategorized ? chartItem : ChartItem);
      }

      // When none of the three data sets is present, the group itself is removed. Returning here
      // keeps an empty Tracking group from being created.
      if (GNSSKernelResultCache?.TrackingStatus == null &&
          GNSSKernelResultCache?.DOPs == null &&
          GNSSKernelResultCache?.ElevationAzimuth == null)
      {
        RemoveChartItem(ChartTemplateKind.Tracking, ChartItem);
        return;
      }

      // The group node exists only in categorized mode. In flat mode, the charts below are added
      // to the root.
      if (IsCategorized && chartItem == null)
      {
        chartItem = new ChartItem()
        { 
          Name = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Tracking,
          Title = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Tracking,
          ChartTemplate = new ChartTemplate() { Kind = ChartTemplateKind.Tracking }
        };

        chartItem.PropertyChanged += OnChartItemPropertyChanged;
        ChartItem.Add(chartItem);
      }

      // Satellite count and visibility are added only when tracking status is absent. With both
      // present, they are not created here and not removed either.
      if (GNSSKernelResultCache?.TrackingStatus != null)
      {
        CreateOrUpdateChartItem(ChartTemplateKind.SignalStrengthAndQuality, IsCategorized ? chartItem : ChartItem);
        CreateOrUpdateChartItem(ChartTemplateKind.TrackingStatus, IsCategorized ? chartItem : ChartItem);
      }
      else if (GNSSKernelResultCache?.ElevationAzimuth != null)
      {
        CreateOrUpdateChartItem(ChartTemplateKind.SatelliteCount, IsCategorized ? chartItem : ChartItem);
        CreateOrUpdateChartItem(ChartTemplateKind.SatelliteVisibility, IsCategorized ? chartItem : ChartItem);
      }

      // DOP charts depend only on DOP data, so they are handled apart from the tracking/visibility
      // choice.
      if (GNSSKernelResultCache?.DOPs != null)
      {
        CreateOrUpdateChartItem(ChartTemplateKind.DilutionOfPrecision, IsCategorized ? chartItem : ChartItem);
      }
    }
  }
}
