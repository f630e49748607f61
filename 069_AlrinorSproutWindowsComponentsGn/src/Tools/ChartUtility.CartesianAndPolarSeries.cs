/*
 * Builds Telerik chart series for cartesian and polar charts, converts a GNSS obstruction outline
 * into polar vertices, and picks a reference satellite from a kernel result. The series factories
 * switch on the chart kind and build one series of the matching Telerik type. Each series is bound
 * by property name to the XValue/YValue members of the items in a ChartDataItemCollection, given a
 * stroke or fill from the collection's colour, and given label or point templates looked up in the
 * resources of the passed FrameworkElement. The reference-satellite method tries phase residuals,
 * then code residuals, then elevation data alone, and finally residuals alone, returning the first
 * defined id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Shapes;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    internal abstract partial class ChartUtility
    {
        /// <summary>
        /// Returns one series for the requested kind, or null when no case assigns it. The data
        /// argument is expected to be a ChartDataItemCollection, and the element argument a
        /// FrameworkElement used for resource lookup.
        /// </summary>
        internal static CartesianSeries GetCartesianChartSeries(ChartKind chartType, Object dataItemCollection, Object frameworkElement)
        {
            // The direct cast throws InvalidCastException if the argument is not a
            // FrameworkElement.
            var fe = (FrameworkElement)frameworkElement;

            // Lazy defers the resource lookup until a case reads Value, so kinds that never use
            // this template (line, step area, range bar) never look the key up. The lookup then
            // runs at most once per call. FindResource throws when the key is missing, so the
            // later null checks only catch a resource that is not a DataTemplate.
            var criticalSeverityLabelDefinition = new Lazy<DataTemplate>(() => fe.FindResource("CriticalSeverityLabelDefinition") as DataTemplate );

            // Stays null for the kinds whose case only breaks (ScatterArea, CandleStick,
            // OpenHighLowClose) and for any kind not listed, and that null is what the caller
            // receives.
            CartesianSeries series = null;
                switch (chartType)
                {
                    case ChartKind.ScatterArea:
                        break;
                    case ChartKind.ScatterPoint:
                        var scatterPointSeries = new ScatterPointSeries();
                        // InitializeCartesianChartSeries receives the raw collection object before
                        // ItemsSource is set. Every case except AggregatedLine follows that order.
                        InitializeCartesianChartSeries(scatterPointSeries, dataItemCollection);
                        // The "as" cast yields null for any other collection type, so reading
                        // Items then throws NullReferenceException.
                        scatterPointSeries.ItemsSource = (dataItemCollection as ChartDataItemCollection).Items;
                        // Scatter series bind numeric X and Y values, whereas the categorical
                        // cases below bind XValue as a category instead.
                        scatterPointSeries.XValueBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object,Object>.XValue));
                        scatterPointSeries.YValueBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.YValue));
                        series = scatterPointSeries;
                        // Reading Value triggers the single deferred lookup. The template is
                        // attached only when the resource exists and is a DataTemplate.
                        if (criticalSeverityLabelDefinition.Value != null)
                        {
                            scatterPointSeries.LabelDefinitions.Add(new ChartSeriesLabelDefinition() { Template = criticalSeverityLabelDefinition.Value });
                        }
                        break;
                    case ChartKind.ScatterLine:
                        var scatterLineSeries = new ScatterLineSeries();
                        InitializeCartesianChartSeries(scatterLineSeries, dataItemCollection);
                        scatterLineSeries.ItemsSource = (dataItemCollection as ChartDataItemCollection).Items;
                        scatterLineSeries.XValueBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.XValue));
                        SetYValueBinding(scatterLineSeries, new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.YValue)));
                        // Stroke colour comes from the collection through GetColor, and the line
                        // thickness is fixed at 1.
                        SetStroke(scatterLineSeries, GetBrush(GetColor(dataItemCollection)));
                        SetStrokeThickness(scatterLineSeries, 1);
                        series = scatterLineSeries;
                        break;
                    case ChartKind.Point:
                        var pointSeries = new PointSeries();
                        InitializeCartesianChartSeries(pointSeries, dataItemCollection);
                        pointSeries.ItemsSource = (dataItemCollection as ChartDataItemCollection).Items;
                        SetCategoryBinding(pointSeries, new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.XValue)));
                        SetValueBinding(pointSeries, new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.YValue)));
                        series = pointSeries;
                        if (criticalSeverityLabelDefinition.Value != null)
                        {
                            pointSeries.LabelDefinitions.Add(new ChartSeriesLabelDefinition() { Template = criticalSeverityLabelDefinition.Value });
                        }
                        break;
                    case ChartKind.Bar:
                    case ChartKind.BarCluster:
                    case ChartKind.BarStacked:
                    case ChartKind.BarStacked100:
                        var barSeries = new BarSeries();
                        InitializeCartesianChartSeries(barSeries, dataItemCollection);
                        barSeries.ItemsSource = (dataItemCollection as ChartDataItemCollection).Items;
                        SetCategoryBinding(barSeries, new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.XValue)));
                        SetValueBinding(barSeries, new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.YValue)));
                        // Bar kinds share a single BarSeries setup. Only the combine mode set
                        // below differs.
                        SetShowNegativeRegion(barSeries, true);
                        series = barSeries;
                        // Maps each bar kind to a combine mode: Bar draws independently,
                        // BarCluster places series side by side, BarStacked stacks values, and
                        // BarStacked100 stacks them as shares of 100%.
                        switch (chartType)
                        {
                            case ChartKind.Bar:
                                SetCombineMode(barSeries, ChartSeriesCombineMode.None);
                                break;
                            case ChartKind.BarCluster:
                                SetCombineMode(barSeries, ChartSeriesCombineMode.Cluster);
                                break;
                            case ChartKind.BarStacked:
                                SetCombineMode(barSeries, ChartSeriesCombineMode.Stack);
                                break;
                            case ChartKind.BarStacked100:
                                SetCombineMode(barSeries, ChartSeriesCombineMode.Stack100);
                                break;
                        }
                        // This performs a fresh lookup of the same key as the lazy above. Together
                        // with the bar-specific template below, a bar series can end up with two
                        // label definitions.
                        DataTemplate template = fe.FindResource("CriticalSeverityLabelDefinition") as DataTemplate;
                        if (template != null)
                        {
                            ((CategoricalSeriesBase)series).LabelDefinitions.Add(new ChartSeriesLabelDefinition() { Template = template });
                        }
                        // A second, bar-specific label template is added when present. It is
                        // independent of the first, so either, both or neither may be attached.
                        var barLabelTemplate = fe.FindResource("CriticalSeverityBarLabelDefinition") as DataTemplate;
                        if (barLabelTemplate != null)
                        {
                            barSeries.LabelDefinitions.Add(new ChartSeriesLabelDefinition() { Template = barLabelTemplate });
                        }
                        break;
                    case ChartKind.RangeBar:
                        var rangeBarSeries = new RangeBarSeries();
                        InitializeCartesianChartSeries(rangeBarSeries, dataItemCollection);
                        rangeBarSeries.ItemsSource = (dataItemCollection as ChartDataItemCollection).Items;
                        SetCategoryBinding(rangeBarSeries, new PropertyNameDataPointBinding(nameof(ChartDataItem<Object,Object>.XValue)));
                        // Range bars bind the high and low ends from YValueHigh and YValueLow, so
                        // the items are expected to expose those members rather than only YValue.
                        SetHighBinding(rangeBarSeries, new PropertyNameDataPointBinding(nameof(ChartDataItemRange<Object, Object>.YValueHigh)));
                        SetLowBinding(rangeBarSeries, new PropertyNameDataPointBinding(nameof(ChartDataItemRange<Object, Object>.YValueLow)));
                        // CombineMode is set directly here rather than through SetCombineMode, and
                        // range bars are always drawn uncombined.
                        rangeBarSeries.CombineMode = ChartSeriesCombineMode.None;
                        series = rangeBarSeries;
                        var rangeBarLabelTemplate = fe.FindResource("CriticalSeverityRangeBarLabelDefinition") as DataTemplate;
                        if (rangeBarLabelTemplate != null)
                        {
                            rangeBarSeries.LabelDefinitions.Add(new ChartSeriesLabelDefinition() { Template = rangeBarLabelTemplate });
                        }
                        break;
                    case ChartKind.Line:
                        var lineSeries = new LineSeries();
                        InitializeCartesianChartSeries(lineSeries, dataItemCollection);
                        lineSeries.ItemsSource = (dataItemCollection as ChartDataItemCollection).Items;
                        SetCategoryBinding(lineSeries, new PropertyNameDataPointBinding(nameof(ChartDataItem<Object,Object>.XValue)));
                        SetValueBinding(lineSeries, new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.YValue)));
                        SetStroke(lineSeries, GetBrush(GetColor(dataItemCollection)));
                        SetStrokeThickness(lineSeries, 1);
                        series = lineSeries;
                        break;
                    case ChartKind.CandleStick:
                        break;
                    case ChartKind.OpenHighLowClose:
                        break;
                    case ChartKind.StepArea:
                        var stepAreaSeries = new StepAreaSeries();
                        InitializeCartesianChartSeries(stepAreaSeries, dataItemCollection);
                        stepAreaSeries.ItemsSource = (dataItemCollection as ChartDataItemCollection).Items;
                        // Step area sets its bindings directly on the series rather than through
                        // the Set* helpers used by the other categorical cases.
                        stepAreaSeries.CategoryBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.XValue));
                        stepAreaSeries.ValueBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.YValue));
                        SetStroke(stepAreaSeries, GetBrush(GetColor(dataItemCollection)));
                        // The fill reuses the stroke's RGB with alpha 100 out of 255, about 39%
                        // opacity. For example, a colour of (255, 0, 0) gives a stroke of (255,
                        // 255, 0, 0) and a fill of (100, 255, 0, 0).
                        SetFill(stepAreaSeries, GetBrush(Color.FromArgb(100,GetColor(dataItemCollection).R, GetColor(dataItemCollection).G, GetColor(dataItemCollection).B)));
                        SetStrokeThickness(stepAreaSeries, 1);
                        // Stack mode makes several step area series on one chart pile on top of
                        // each other instead of overlapping.
                        stepAreaSeries.CombineMode = ChartSeriesCombineMode.Stack;
                        series = stepAreaSeries;
                        break;
                    // AggregatedLine produces an ordinary LineSeries. It differs from Line only in
                    // using typed bindings instead of property-name bindings.
                    case ChartKind.AggregatedLine:
                        var aggregatedLineSeries = new LineSeries();
                        aggregatedLineSeries.ItemsSource = (dataItemCollection as ChartDataItemCollection).Items;
                        InitializeCartesianChartSeries(aggregatedLineSeries, dataItemCollection);
                        // The typed selectors read XValue as DateTime and YValue as nullable
                        // double directly, so the items are expected to be ChartDataItem<DateTime,
                        // double?> rather than any type with those property names.
                        aggregatedLineSeries.CategoryBinding = new GenericDataPointBinding<ChartDataItem<DateTime, double?>, DateTime>() { ValueSelector = x => x.XValue };
                        aggregatedLineSeries.ValueBinding = new GenericDataPointBinding<ChartDataItem<DateTime, double?>, double?>() { ValueSelector = x => x.YValue };
                        SetStroke(aggregatedLineSeries, GetBrush(GetColor(dataItemCollection)));
                        SetStrokeThickness(aggregatedLineSeries, 1);
                        series = aggregatedLineSeries;
                        break;
              
                }
            return series;
        }

        /// <summary>
        /// Returns an empty list when the obstruction is null, has no elevation/azimuth entries, or
        /// yields no polygon. Otherwise it returns one (angle, radius) pair per polygon
        /// construction vertex, in the polygon's order.
        /// </summary>
        internal static IList<(double angle, double radius)> GetGNSSObstructionVertices(Object gnssObstruction)
        {
            var vertices = new List<(double angle, double radius)>();
            // The null test comes first, so the cast that follows it is reached only for a
            // non-null argument. A non-null argument that does not implement IGNSSObstruction
            // makes the cast throw.
            if (gnssObstruction == null || ((IGNSSObstruction)gnssObstruction).ElevationAzimuth.Count == 0)
            {
                return vertices;
            }

            // ToPolygon may return null, which is handled below by returning the still-empty list.
            var polygon = GNSSObstructionExtensions.ToPolygon((IGNSSObstruction)gnssObstruction);
            if (polygon != null)
            {
                // ToPolarPoint converts each cartesian construction vertex into the (angle,
                // radius) tuple shape used for polar plotting.
                vertices.AddRange(polygon.GetConstructionVertices().Select(x => ToPolarPoint(x)));
            }

            return vertices;
        }

        /// <summary>
        /// Returns a list holding one series for PolarArea or PolarLine, and an empty list for any
        /// other kind.
        /// </summary>
        internal static List<PolarSeries> GetPolarChartSeries(ChartKind chartType, Object dataItemCollection, Int32 index, Object frameworkElement)
        {
            var polarSeriesList = new List<PolarSeries>();
            PolarSeries newSeries;
            switch (chartType)
            {
                case ChartKind.PolarArea:
                    // IsClosed false leaves the outline open between the last and first points.
                    // AutoSortPoints false keeps the items' own order instead of reordering them
                    // by angle, so the input order defines the drawn path.
                    var polarAreaSeries = new PolarAreaSeries()
                    {
                        DisplayName = (dataItemCollection as ChartDataItemCollection).Name,
                        ItemsSource = (dataItemCollection as ChartDataItemCollection).Items,
                        IsClosed = false,
                        AutoSortPoints = false,
                        AngleBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.XValue)),
                        ValueBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.YValue)),
                        Stroke = GetBrush((dataItemCollection as ChartDataItemCollection).Color),
                        StrokeThickness = 1,
                        Fill = GetBrush(Color.FromArgb(120, (dataItemCollection as ChartDataItemCollection).Color.R, (dataItemCollection as ChartDataItemCollection).Color.G, (dataItemCollection as ChartDataItemCollection).Color.B)),
                    };
                    // The area fill reuses the collection colour at alpha 120 out of 255. The
                    // point template below applies only to the area kind.
                    newSeries = polarAreaSeries as PolarSeries;
                    // FindResource throws for a missing key. The null check only skips a resource
                    // that is not a DataTemplate.
                    var template = ((FrameworkElement)frameworkElement).FindResource("CriticalSeverityPolarSeriesPointDataTemplate") as DataTemplate;
                    if (template != null)
                    {
                        newSeries.PointTemplate = template;
                    }

                    polarSeriesList.Add(newSeries);
                    break;

                case ChartKind.PolarLine:
                    var polarLineSeries = new PolarLineSeries()
                    {
                        DisplayName = (dataItemCollection as ChartDataItemCollection).Name,
                        ItemsSource = (dataItemCollection as ChartDataItemCollection).Items,
                        IsClosed = false,
                        AutoSortPoints = false,
                        AngleBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.XValue)),
                        ValueBinding = new PropertyNameDataPointBinding(nameof(ChartDataItem<Object, Object>.YValue)),
                        Stroke = GetBrush((dataItemCollection as ChartDataItemCollection).Color),
                        StrokeThickness = 1,
                    };

                    // Line series get a stroke only, with no fill and no point template.
                    newSeries = polarLineSeries as PolarSeries;
                    polarSeriesList.Add(newSeries);
                    break;
            }
            return polarSeriesList;
        }
        /// <summary>
        /// Chooses a reference satellite through a fixed fallback order. It returns
        /// UndefinedGNSSSatelliteId when the result has no residuals.
        /// </summary>
        internal static GNSSSatelliteId GetReferenceSatelliteId(
            Object gnssKernelResult,
            HashSet<GNSSSatelliteId> availableGNSSSatelliteIds = null)
        {
            // The "as" cast gives null for a non-kernel-result argument, which makes this access
            // throw NullReferenceException.
            var residuals = (gnssKernelResult as IGNSSKernelResult).Residuals;
            if (residuals == null)
            {
                return UndefinedGNSSSatelliteId;
            }
            // Without elevation/azimuth data, only the residual-based overload can be used, so the
            // result comes straight from it.
            var elevationAzimuth = (gnssKernelResult as IGNSSKernelResult).ElevationAzimuth;
            if (elevationAzimuth == null)
            {
                return GetReferenceSatelliteId((gnssKernelResult as IGNSSKernelResult).Residuals, availableGNSSSatelliteIds);
            }
            GNSSSatelliteId referenceSatelliteId;
            // Residuals are keyed by observable (band plus kind), and each maps satellite ids to
            // their residual lists.
            var l1PhaseObservableKey = new GNSSObservable(FrequencyBand.L1, ObservableKind.Phase);
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> l1PhaseObservableResiduals;
            // The phase tier runs only when both L1 and L2 phase residuals are present. If either
            // band is missing, control falls through to the code tier.
            if (residuals.TryGetValue(l1PhaseObservableKey, out l1PhaseObservableResiduals))
            {
                var l2PhaseObservableKey = new GNSSObservable(FrequencyBand.L2, ObservableKind.Phase);
                Dictionary<GNSSSatelliteId, List<GNSSResidual>> l2PhaseObservableResiduals;
                if (residuals.TryGetValue(l2PhaseObservableKey, out l2PhaseObservableResiduals))
                {
                    referenceSatelliteId = GetReferenceSatelliteId(
                        elevationAzimuth,
                        l1PhaseObservableResiduals,
                        l2PhaseObservableResiduals,
                        availableGNSSSatelliteIds);
                    // An undefined result from the phase tier is not final. It only lets the code
                    // tier be tried next.
                    if (!Equals(referenceSatelliteId, UndefinedGNSSSatelliteId))
                    {
                        return referenceSatelliteId;
                    }
                }
            }
            var l1CodeObservableKey = new GNSSObservable(FrequencyBand.L1, ObservableKind.Code);
            Dictionary<GNSSSatelliteId, List<GNSSResidual>> l1CodeObservableResiduals;
            // The code tier mirrors the phase tier using L1 and L2 code residuals, and it runs
            // whenever the phase tier did not return.
            if (residuals.TryGetValue(l1CodeObservableKey, out l1CodeObservableResiduals))
            {
                var l2CodeObservableKey = new GNSSObservable(FrequencyBand.L2, ObservableKind.Code);
                Dictionary<GNSSSatelliteId, List<GNSSResidual>> l2CodeObservableResiduals;
                if (residuals.TryGetValue(l2CodeObservableKey, out l2CodeObservableResiduals))
                {
                    referenceSatelliteId = GetReferenceSatelliteId(
                        elevationAzimuth,
                        l1CodeObservableResiduals,
                        l2CodeObservableResiduals,
                        availableGNSSSatelliteIds);
                    if (!Equals(referenceSatelliteId, UndefinedGNSSSatelliteId))
                    {
                        return referenceSatelliteId;
                    }
                }
            }
            // The cast to ICollection selects the overload taking elevation data and a satellite
            // collection. The optional set, which may be null, is passed through unchanged.
            referenceSatelliteId = GetReferenceSatelliteId(elevationAzimuth, (ICollection<GNSSSatelliteId>)availableGNSSSatelliteIds);
            // When the elevation-only choice is also undefined, the method falls back to the
            // residual-only overload, the same one used when elevation data is absent.
            return Equals(referenceSatelliteId, UndefinedGNSSSatelliteId) ?
                GetReferenceSatelliteId((gnssKernelResult as IGNSSKernelResult).Residuals, availableGNSSSatelliteIds) :
                referenceSatelliteId;
        }
    }
}
