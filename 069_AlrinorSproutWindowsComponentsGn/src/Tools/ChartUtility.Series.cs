/*
 * Helpers that set up chart series take the series and bindings as object and cast them to the
 * Telerik chart type each setting belongs to. A series gets its data collection as DataContext,
 * and its colour is read back from that collection. Stroke, fill, value bindings and combine mode
 * are then applied to whichever series kinds carry them.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using System.Windows.Media;

    using Telerik.Charting;
    using Telerik.Windows.Controls.ChartView;

    /// <summary>
    /// The series set-up helpers the chart builders call: a series takes its data collection as data context and its colour from it,
    /// and the bindings, stroke, fill and combine mode are set on the series kinds that have them.
    /// </summary>
    internal abstract partial class ChartUtility
    {
        /// <summary>
        /// The cast throws InvalidCastException when series is not a CartesianSeries, and the
        /// collection is stored as the DataContext unchanged.
        /// </summary>
        internal static void InitializeCartesianChartSeries(object series, object dataItemCollection)
        {
            ((CartesianSeries)series).DataContext = dataItemCollection;
        }

        /// <summary>
        /// A null argument casts to null and then fails when Color is read; any other type throws
        /// InvalidCastException.
        /// </summary>
        internal static Color GetColor(object dataItemCollection)
        {
            return ((ChartDataItemCollection)dataItemCollection).Color;
        }

        /// <summary>
        /// Series of other kinds are left untouched without error, and stroke is cast to Brush only
        /// inside a matching case.
        /// </summary>
        internal static void SetStroke(object series, object stroke)
        {
            switch (series)
            {
                case ScatterLineSeries scatterLineSeries:
                    scatterLineSeries.Stroke = (Brush)stroke;
                    break;
                case LineSeries lineSeries:
                    lineSeries.Stroke = (Brush)stroke;
                    break;
                case StepAreaSeries stepAreaSeries:
                    stepAreaSeries.Stroke = (Brush)stroke;
                    break;
            }
        }

        /// <summary>
        /// Unlike SetStroke, this and the binding setters below cast directly, so a series of the
        /// wrong kind throws InvalidCastException instead of being skipped.
        /// </summary>
        internal static void SetFill(object series, object fill)
        {
            ((StepAreaSeries)series).Fill = (Brush)fill;
        }

        internal static void SetYValueBinding(object series, object binding)
        {
            ((ScatterPointSeries)series).YValueBinding = (DataPointBinding)binding;
        }

        internal static void SetCategoryBinding(object series, object binding)
        {
            ((CategoricalSeriesBase)series).CategoryBinding = (DataPointBinding)binding;
        }

        internal static void SetValueBinding(object series, object binding)
        {
            ((CategoricalSeriesBase)series).ValueBinding = (DataPointBinding)binding;
        }

        /// <summary>
        /// HighBinding and LowBinding both need a RangeBarSeries, so a range series needs both
        /// calls to have both ends bound.
        /// </summary>
        internal static void SetHighBinding(object series, object binding)
        {
            ((RangeBarSeries)series).HighBinding = (DataPointBinding)binding;
        }

        internal static void SetLowBinding(object series, object binding)
        {
            ((RangeBarSeries)series).LowBinding = (DataPointBinding)binding;
        }

        /// <summary>
        /// The mode is applied only to CategoricalSeriesBase series; scatter and range series
        /// passed here throw.
        /// </summary>
        internal static void SetCombineMode(object series, ChartSeriesCombineMode combineMode)
        {
            ((CategoricalSeriesBase)series).CombineMode = combineMode;
        }
    }
}
