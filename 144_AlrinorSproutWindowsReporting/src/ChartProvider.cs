/*
 * Turns a report's chart definitions into ChartData objects, each pairing a chart container view
 * model with its container context. Create picks a builder from the definition's ChartSource and
 * ChartSourceKind, casts the definition's source object to the type that builder expects, and
 * applies the caller's ChartSettings. GNSS and time-series results go through two lookup tables,
 * filled in the constructor, that map a chart kind to a function picking one ChartItem from the
 * container's chart. DocumentContext is shared by all builders and handed to every container and
 * context, so it must be assigned before Create is called.
 */
using Alrinor.Sprout.Reporting.Charts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.Tools;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Reporting {
  public sealed class ChartProvider : IChartProviderWithContext {

    /// <summary>
    /// Maps each GNSS chart kind to a function that picks one ChartItem out of a GNSSChart. It is
    /// filled only by the constructor, so any kind without an entry makes the lookup in
    /// NewGnssResultCharts throw KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<GNSSChartKind, Func<GNSSChart, ChartItem>> gnssChartSelectors = new Dictionary<GNSSChartKind, Func<GNSSChart, ChartItem>>();
    /// <summary>
    /// Same role for time-series point charts. Its three entries differ only in the reference kind
    /// they pass on; all of them request absolute values.
    /// </summary>
    private readonly Dictionary<TimeSeriesPointChartKind, Func<TimeSeriesPointChart, ChartItem>> timeSeriesPointChartSelectors = new Dictionary<TimeSeriesPointChartKind, Func<TimeSeriesPointChart, ChartItem>>();
    
    #region Constructor

    /// <summary>
    /// Registers the selectors. The selector methods take object, yet they still convert to
    /// Func&lt;GNSSChart, ChartItem&gt; and Func&lt;TimeSeriesPointChart, ChartItem&gt; because
    /// delegate parameters accept a less specific type.
    /// </summary>
    public ChartProvider() {

      gnssChartSelectors[GNSSChartKind.SignalsTracked] = ChartProvider.GetSignalsTrackedChartItem;
      gnssChartSelectors[GNSSChartKind.SVsTracked] = ChartProvider.GetSVsTrackedChartItem;
      gnssChartSelectors[GNSSChartKind.Satellites] = ChartProvider.GetSatelliteCountChartItem;
      gnssChartSelectors[GNSSChartKind.SatelliteVisibility] = ChartProvider.GetSatelliteVisibilityChartItem;
      gnssChartSelectors[GNSSChartKind.Azimuth] = ChartProvider.GetAzimuthChartItem;
      gnssChartSelectors[GNSSChartKind.Elevation] = ChartProvider.GetElevationChartItem;
      gnssChartSelectors[GNSSChartKind.DOP] = ChartProvider.GetDopChartItem;
      gnssChartSelectors[GNSSChartKind.ResidualsL1Code] = ChartProvider.GetResidualsL1CodeChartItem;
      gnssChartSelectors[GNSSChartKind.ResidualsL1Phase] = ChartProvider.GetResidualsL1PhaseChartItem;
      gnssChartSelectors[GNSSChartKind.ResidualsSPPL1] = ChartProvider.GetResidualsSPPL1ChartItem;
      gnssChartSelectors[GNSSChartKind.Skyplot] = ChartProvider.GetSkyplotChartItem;

      // Chart kinds map to reference kinds as follows: first solution to FirstEpoch, previous
      // solution to PreviousEpoch, and mean solution to StaticSolutionResult.
      timeSeriesPointChartSelectors[TimeSeriesPointChartKind.ResultFirstSolution] = ChartProvider.GetTimeSeriesReferencedFirstEpochChartItem;
      timeSeriesPointChartSelectors[TimeSeriesPointChartKind.ResultPreviousSolution] = ChartProvider.GetTimeSeriesReferencedPreviousEpochChartItem;
      timeSeriesPointChartSelectors[TimeSeriesPointChartKind.ResultMeanSolution] = ChartProvider.GetTimeSeriesReferencedStaticSolutionChartItem;
    }

    #endregion


    #region IChartProvider

    /// <summary>
    /// Read each time a chart is built and passed into every container context and reporting view
    /// model. Builders do not check it, so any null here goes straight into those constructors.
    /// </summary>
    public IDocumentContext DocumentContext { get; set; }

    /// <summary>
    /// Two-level dispatch: the outer switch picks the data source and the inner switch the chart
    /// form. Each cast of ChartSourceObject throws InvalidCastException if the definition carries
    /// an object of a different type than the source implies.
    /// </summary>
    public ChartData Create(ChartSettings chartSettings, IChartDefinition chartDefinition) {

      switch (chartDefinition.ChartSource) {
        case ChartSource.ComparisonSummary: {
          switch (chartDefinition.ChartSourceKind) {
            case ChartSourceKind.Histogram: return NewComparisonMapHistogramChart((Dom.Features.IComparisonMap)chartDefinition.ChartSourceObject, chartSettings);
          }
        } break;
        case ChartSource.CutFillSummary: {
          switch (chartDefinition.ChartSourceKind) {
            case ChartSourceKind.Histogram: return NewCutFillMapHistogramChart((Dom.Features.ICutFillMap)chartDefinition.ChartSourceObject, chartSettings);
          }
        } break;
        case ChartSource.GNSSObstructionAnalysisSummary: {
          switch (chartDefinition.ChartSourceKind) {
            case ChartSourceKind.GNSSObstruction: return NewGNSSObstructionChart((Dom.Gnss.IGNSSObstruction)chartDefinition.ChartSourceObject, chartSettings);
          }
        } break;
        case ChartSource.GNSSResult: {
          switch (chartDefinition.ChartSourceKind) {
            // Builds one ChartData per requested kind but returns only the first one. ChartKinds
            // must therefore hold at least one kind, otherwise indexing the empty list throws
            // ArgumentOutOfRangeException.
            case ChartSourceKind.GNSSChart: return (ChartData)NewGnssResultCharts(chartSettings, (Dom.Gnss.IGNSSKernelResult)chartDefinition.ChartSourceObject, ((IGNSSChartDefinition)chartDefinition).ChartKinds)[0];
          }
        } break;
        case ChartSource.LevelLineResult: {
          switch (chartDefinition.ChartSourceKind) {
            case ChartSourceKind.LevelLineChart: return NewLevelLineChart((Dom.Level.Applications.ILevelLineApplication)chartDefinition.ChartSourceObject, chartSettings);
          }
        } break;
        case ChartSource.TimeSeriesPointResult: {
          switch (chartDefinition.ChartSourceKind) {
            case ChartSourceKind.TimeSeriesPointChart: return (ChartData)NewTimeSeriesPointResultCharts(chartSettings, (Dom.Analysis.ITimeSeriesPointKernelResult)chartDefinition.ChartSourceObject, ((ITimeSeriesPointChartDefinition)chartDefinition).ChartKinds)[0];
          }
        } break;
  
      }

      // Reached when no inner case matches. For example, a ComparisonSummary definition whose kind
      // is GNSSChart leaves the inner switch, breaks out of the outer one and yields null, as does
      // any ChartSource not listed.
      return null;
    }

    #endregion

    #region Methods

    #region SelectorFunctions

    /// <summary>
    /// Each GNSS selector casts its argument back to GNSSChart and returns one of its ready-made
    /// chart items; an argument of any other type throws InvalidCastException.
    /// </summary>
    private static ChartItem GetAzimuthChartItem(object chart) => ((GNSSChart)chart).AzimuthChartItem;

    private static ChartItem GetDopChartItem(object chart) => ((GNSSChart)chart).DopChartItem;

    private static ChartItem GetElevationChartItem(object chart) => ((GNSSChart)chart).ElevationChartItem;

    private static ChartItem GetResidualsL1CodeChartItem(object chart) => ((GNSSChart)chart).ResidualsL1CodeChartItem;

    private static ChartItem GetResidualsL1PhaseChartItem(object chart) => ((GNSSChart)chart).ResidualsL1PhaseChartItem;

    private static ChartItem GetResidualsSPPL1ChartItem(object chart) => ((GNSSChart)chart).ResidualsSPPL1ChartItem;

    private static ChartItem GetSatelliteCountChartItem(object chart) => ((GNSSChart)chart).SatelliteCountChartItem;

    private static ChartItem GetSatelliteVisibilityChartItem(object chart) => ((GNSSChart)chart).SatelliteVisibilityChartItem;

    private static ChartItem GetSignalsTrackedChartItem(object chart) => ((GNSSChart)chart).SignalsTrackedChartItem;

    private static ChartItem GetSkyplotChartItem(object chart) => ((GNSSChart)chart).SkyplotChartItem;

    private static ChartItem GetSVsTrackedChartItem(object chart) => ((GNSSChart)chart).SVsTrackedChartItem;

    /// <summary>
    /// These three wrappers fix the result kind to AbsoluteValue. Called through them,
    /// GetTimeSeriesChartItem therefore always takes its first branch.
    /// </summary>
    private static ChartItem GetTimeSeriesReferencedFirstEpochChartItem(object chart) => GetTimeSeriesChartItem(chart, TimeSeriesReferenceKind.FirstEpoch, TimeSeriesResultKind.AbsoluteValue);

    private static ChartItem GetTimeSeriesReferencedPreviousEpochChartItem(object chart) => GetTimeSeriesChartItem(chart, TimeSeriesReferenceKind.PreviousEpoch, TimeSeriesResultKind.AbsoluteValue);

    private static ChartItem GetTimeSeriesReferencedStaticSolutionChartItem(object chart) => GetTimeSeriesChartItem(chart, TimeSeriesReferenceKind.StaticSolutionResult, TimeSeriesResultKind.AbsoluteValue);

    /// <summary>
    /// Chooses which chart item of the time-series chart to show. Absolute values depend on the
    /// reference kind, while the delta kinds mostly ignore it. Only DeltaToContextualValue consults
    /// the reference kind again.
    /// </summary>
    private static ChartItem GetTimeSeriesChartItem(object chart, TimeSeriesReferenceKind referenceKind, TimeSeriesResultKind resultKind) {
      ChartItem chartItem = null;

      switch (resultKind) {
        case TimeSeriesResultKind.AbsoluteValue: {
          chartItem = ((TimeSeriesPointChart)chart).TimeSeriesChartItems.ReferencedChartItem(referenceKind);
        }
        break;
        // The three fixed delta kinds map one-to-one onto DeltaResultKind values, whatever
        // referenceKind is.
        case TimeSeriesResultKind.DeltaToFirstValueInGroupOfEpochs: {
          chartItem = ((TimeSeriesPointChart)chart).TimeSeriesChartItems.DeltaChartItem(DeltaResultKind.DeltaToFirstValueOfEpochs);
        }
        break;
        case TimeSeriesResultKind.DeltaToPreviousValueInGroupOfEpochs: {
          chartItem = ((TimeSeriesPointChart)chart).TimeSeriesChartItems.DeltaChartItem(DeltaResultKind.DeltaToPreviousValueOfEpochs);
        }
        break;
        case TimeSeriesResultKind.DeltaToFixedUniqueValue: {
          chartItem = ((TimeSeriesPointChart)chart).TimeSeriesChartItems.DeltaChartItem(DeltaResultKind.DeltaToUniqueValue);
        }
        break;
        // Derives the delta kind from the reference kind. PreviousEpoch gives
        // DeltaToPreviousValueOfEpochs, while FirstEpoch and StaticSolutionResult both give
        // DeltaToFirstValueOfEpochs. So a call with StaticSolutionResult and
        // DeltaToContextualValue returns the first-value delta item.
        case TimeSeriesResultKind.DeltaToContextualValue: {
          switch (referenceKind) {
            case TimeSeriesReferenceKind.FirstEpoch:
            case TimeSeriesReferenceKind.PreviousEpoch:
            case TimeSeriesReferenceKind.StaticSolutionResult: {
              chartItem = ((TimeSeriesPointChart)chart).TimeSeriesChartItems.DeltaChartItem(referenceKind == TimeSeriesReferenceKind.PreviousEpoch
                ? DeltaResultKind.DeltaToPreviousValueOfEpochs
                : DeltaResultKind.DeltaToFirstValueOfEpochs);
            }
            break;
            // Any reference kind other than the three above falls back to the delta against a
            // unique value.
            default: {
              chartItem = ((TimeSeriesPointChart)chart).TimeSeriesChartItems.DeltaChartItem(DeltaResultKind.DeltaToUniqueValue);
            }
            break;
          } 
        }
        break;
      }

      // Stays null when resultKind matches none of the cases.
      return chartItem;
    }

    #endregion

    /// <summary>
    /// Builds the container from the comparison map, then copies the area colours, transparency,
    /// border, label formats and minor grid padding from the settings onto its chart. The cut-fill
    /// builder below applies the same set.
    /// </summary>
    private ChartData NewComparisonMapHistogramChart(Dom.Features.IComparisonMap comparisonMap, ChartSettings chartSettings) {
      ComparisonMapHistogramContainerViewModel chartContainer = new ComparisonMapHistogramContainerViewModel(comparisonMap);
      ComparisonMapHistogramContainerContext chartContainerContext = new ComparisonMapHistogramContainerContext(DocumentContext, chartContainer);

      var chart = chartContainer.Chart;
      chart.ChartArea.BackgroundColor = chartSettings.ChartAreaColor;
      chart.ChartArea.RenderAsTransparent = chartSettings.TransparentBackground;
      chart.ChartArea.TextColor = chartSettings.TextColor;
      chart.PlotArea.BorderColor = chartSettings.BorderColor;
      chart.PlotArea.BorderWidth = chartSettings.BorderWidth;
      // The boolean setting becomes the axis enum: true selects Vertical and false selects
      // Horizontal.
      chart.PlotArea.DominantAxis = chartSettings.DominantAxisVerticalFlag ? DominantAxis.Vertical : DominantAxis.Horizontal;
      chart.PlotArea.LabelFormatX = chartSettings.LabelFormatX;
      chart.PlotArea.LabelFormatY = chartSettings.LabelFormatY;
      chart.PlotArea.MinorGridSpacingPaddingX = chartSettings.MinorGridSpacingPaddingX;
      chart.PlotArea.MinorGridSpacingPaddingY = chartSettings.MinorGridSpacingPaddingY;
      chart.PlotArea.TextColor = chartSettings.TextColor;
      

      return new ChartData(chartContainer, chartContainerContext);
    }

    private ChartData NewCutFillMapHistogramChart(Dom.Features.ICutFillMap cutFillMap, ChartSettings chartSettings) {
      CutFillMapHistogramContainerViewModel chartContainer = new CutFillMapHistogramContainerViewModel(cutFillMap);
      CutFillMapHistogramContainerContext chartContainerContext = new CutFillMapHistogramContainerContext(DocumentContext, chartContainer);

      var chart = chartContainer.Chart;
      chart.ChartArea.BackgroundColor = chartSettings.ChartAreaColor;
      chart.ChartArea.RenderAsTransparent = chartSettings.TransparentBackground;
      chart.ChartArea.TextColor = chartSettings.TextColor;
      chart.PlotArea.BorderColor = chartSettings.BorderColor;
      chart.PlotArea.BorderWidth = chartSettings.BorderWidth;
      chart.PlotArea.DominantAxis = chartSettings.DominantAxisVerticalFlag ? DominantAxis.Vertical : DominantAxis.Horizontal;
      chart.PlotArea.LabelFormatX = chartSettings.LabelFormatX;
      chart.PlotArea.LabelFormatY = chartSettings.LabelFormatY;
      chart.PlotArea.MinorGridSpacingPaddingX = chartSettings.MinorGridSpacingPaddingX;
      chart.PlotArea.MinorGridSpacingPaddingY = chartSettings.MinorGridSpacingPaddingY;
      chart.PlotArea.TextColor = chartSettings.TextColor;

      return new ChartData(chartContainer, chartContainerContext);
    }

    private ChartData NewGNSSObstructionChart(Dom.Gnss.IGNSSObstruction gnssObstruction, ChartSettings chartSettings) {
      // A skyplot with results is used only when the obstruction both applies results and has
      // them; in every other case the container gets the skyplot without results and no calculated
      // result.
      GnssObstructionChartContainerViewModel chartContainer = gnssObstruction.ApplyResults && gnssObstruction.HasResults ? new GnssObstructionChartContainerViewModel(gnssObstruction.CalculateResult, new GnssObstructionSkyplotWithResultsViewModel(gnssObstruction, DocumentContext)) : new GnssObstructionChartContainerViewModel(new GnssObstructionSkyplotWithoutResultsViewModel(gnssObstruction, DocumentContext));
      GnssObstructionChartContainerContext chartContainerContext = new GnssObstructionChartContainerContext(DocumentContext, chartContainer);

      var chart = chartContainer.Chart;
      chart.ChartArea.BackgroundColor = chartSettings.ChartAreaColor;
      chart.ChartArea.RenderAsTransparent = chartSettings.TransparentBackground;
      chart.ChartArea.TextColor = chartSettings.TextColor;
      // This builder and the level-line builder only set colours and transparency. The plot area
      // reuses the chart area colour, and border, label and grid settings are not applied.
      chart.PlotArea.BackgroundColor = chartSettings.ChartAreaColor;

      return new ChartData(chartContainer, chartContainerContext);
    }

    /// <summary>
    /// One container is built from the kernel result and shared by every requested kind. Each kind
    /// gets its own view model wrapping that container with the selected chart item, plus a
    /// reporting wrapper that receives the settings.
    /// </summary>
    private IList<ChartData> NewGnssResultCharts(ChartSettings chartSettings, Dom.Gnss.IGNSSKernelResult kernelResult, IEnumerable<GNSSChartKind> chartKinds) {
      GNSSChartContainerViewModel chartContainer = new GNSSChartContainerViewModel(kernelResult);
      ((IDocumentContextAware)chartContainer).DocumentContext = DocumentContext;
      GNSSChartContainerContext chartContainerContext = new GNSSChartContainerContext(DocumentContext, chartContainer);

      var chartData = new List<ChartData>();
      foreach (var kind in chartKinds) {
        // Throws KeyNotFoundException for a kind not registered in the constructor, which stops
        // building any later kinds.
        var chart = gnssChartSelectors[kind](chartContainer.Chart);
        var chartViewModel = new GNSSChartContainerViewModel(chartContainer, chart);
        var chartContainerReporting = new ReportingGNSSChartContainerViewModel(chartViewModel, DocumentContext, chartSettings);

        // Each ChartData gets its own clone of the container context, while the underlying
        // container object stays shared.
        chartData.Add(new ChartData(chartContainerReporting, (IChartContainerContext)chartContainerContext.Clone()));
      }

      return chartData;
    }

    /// <summary>
    /// Wraps the level-line application in a container and copies only the colour and transparency
    /// settings, as in the obstruction builder.
    /// </summary>
    private ChartData NewLevelLineChart(Dom.Level.Applications.ILevelLineApplication levelLineApplication, ChartSettings chartSettings) {
      LevelLineChartContainerViewModel chartContainer = new LevelLineChartContainerViewModel(levelLineApplication);
      LevelLineChartContainerContext chartContainerContext = new LevelLineChartContainerContext(DocumentContext, chartContainer);

      var chart = chartContainer.Chart;
      chart.ChartArea.BackgroundColor = chartSettings.ChartAreaColor;
      chart.ChartArea.RenderAsTransparent = chartSettings.TransparentBackground;
      chart.ChartArea.TextColor = chartSettings.TextColor;
      chart.PlotArea.BackgroundColor = chartSettings.ChartAreaColor;

      return new ChartData(chartContainer, chartContainerContext);
    }

    /// <summary>
    /// Same pattern as the GNSS builder: one shared container, the selector from the time-series
    /// table, one view model and one reporting wrapper per kind, and a cloned context for each
    /// result.
    /// </summary>
    private IList<ChartData> NewTimeSeriesPointResultCharts(ChartSettings chartSettings, Alrinor.Sprout.Dom.Analysis.ITimeSeriesPointKernelResult kernelResult, IEnumerable<TimeSeriesPointChartKind> chartKinds) {
      TimeSeriesPointChartContainerViewModel chartContainer = new TimeSeriesPointChartContainerViewModel(kernelResult);
      ((IDocumentContextAware)chartContainer).DocumentContext = DocumentContext;
      TimeSeriesPointChartContainerContext chartContainerContext = new TimeSeriesPointChartContainerContext(DocumentContext, chartContainer);

      var chartData = new List<ChartData>();
      foreach (var kind in chartKinds) {
        // The selector receives the shared container's chart, casts it to TimeSeriesPointChart,
        // and returns the absolute-value chart item for the kind's reference.
        var chart = timeSeriesPointChartSelectors[kind](chartContainer.Chart);
        var chartViewModel = new TimeSeriesPointChartContainerViewModel(chartContainer, chart);
        var chartContainerReporting = new ReportingTimeSeriesPointChartContainerViewModel(chartViewModel, DocumentContext, chartSettings);

        chartData.Add(new ChartData(chartContainerReporting, (IChartContainerContext)chartContainerContext.Clone()));
      }

      return chartData;
    }

    #endregion
  }
}
