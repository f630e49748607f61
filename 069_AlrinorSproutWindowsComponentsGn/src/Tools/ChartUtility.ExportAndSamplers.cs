/*
 * Writes GNSS time-series results to a caller's stream as one separator-delimited text line per
 * entry, and builds the sampling objects that feed chart series. Each of the two export overloads
 * takes a copy of the date format from CloneFactoryExtensions.Clone and sets Precision to 2 on
 * that copy, so the caller's object is not the one changed. Each overload then picks a row layout
 * from the template's ResultKind. Disposing the StreamWriter in finally also closes the passed
 * stream, because the writer is built without the leave-open flag. The sampler factories set up a
 * tagged, coloured ChartDataItemCollection and choose a sampling step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Media;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    internal abstract partial class ChartUtility
    {
        internal static void ExportTimeSeriesToFile(
          Stream stream,
          string separator,
          List<KeyValuePair<GPSTime, Vector3D>> results,
          TimeSeriesChartTemplate timeSeriesChartTemplate,
          LinearUnit linearUnit,
          Dictionary<GPSTime, (double qLat, double qLon)> coordinateQuality = null,
          DateTimeFormat dateTimeFormat = null)
        {
            StreamWriter streamWriter = null;
            try
            {
                // With no format given, a default DateTimeFormat is used; it is then copied like a
                // caller-supplied one.
                if (dateTimeFormat == null)
                    dateTimeFormat = new DateTimeFormat();
                dateTimeFormat = CloneFactoryExtensions.Clone(dateTimeFormat);
                dateTimeFormat.Precision = 2;
                streamWriter = new StreamWriter(stream);

                foreach (KeyValuePair<GPSTime, Vector3D> result in results)
                {
                    // ResultKind is read again for every entry, but it comes from the same
                    // template for the whole loop, so all rows share one layout.
                    switch (timeSeriesChartTemplate.ResultKind)
                    {
                        case TimeSeriesResultKind.EnuByTime:
                            // The format starts with {0}, so each row begins with a separator.
                            // With ";" a row reads ";time;X;Y;Z". Each coordinate is converted to
                            // linearUnit and passed to FastConvert with 5.
                            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1}{0}{2}{0}{3}{0}{4}", separator, DateTimeFormatter.Default.ToString(result.Key.ToDateTime(DateTimeKind.Local), dateTimeFormat), FastConvert.ToString(result.Value.X.ToDistanceInUnit(linearUnit), 5), FastConvert.ToString(result.Value.Y.ToDistanceInUnit(linearUnit), 5), FastConvert.ToString(result.Value.Z.ToDistanceInUnit(linearUnit), 5)));
                            break;
                        case TimeSeriesResultKind.LocalGridByTime:
                            // An epoch with no quality entry is written with 0 for both qLat and
                            // qLon.
                            if (!coordinateQuality.TryGetValue(result.Key, out var valueTuple))
                                valueTuple = new ValueTuple<double, double>(0.0, 0.0);
                            // Unlike the EnuByTime row, this one has no leading separator. It
                            // reads "time;X;Y;Z;qLat;qLon". The two quality values are formatted
                            // raw with the invariant culture, not converted to linearUnit.
                            string str = "{1}{0}{2}{0}{3}{0}{4}" + "{0}{5}{0}{6}";
                            object[] objArray1 = new object[7];
                            objArray1[0] = separator;
                            objArray1[1] = DateTimeFormatter.Default.ToString(result.Key.ToDateTime(DateTimeKind.Local), dateTimeFormat);
                            objArray1[2] = FastConvert.ToString(result.Value.X.ToDistanceInUnit(linearUnit), 5);
                            objArray1[3] = FastConvert.ToString(result.Value.Y.ToDistanceInUnit(linearUnit), 5);
                            objArray1[4] = FastConvert.ToString(result.Value.Z.ToDistanceInUnit(linearUnit), 5);
                            objArray1[5] = valueTuple.qLat;
                            objArray1[6] = valueTuple.qLon;
                            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, str, objArray1));
                            break;
                        case TimeSeriesResultKind.LocalGrid:
                            // Only X and Y are written here, with no time column.
                            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "{1}{0}{2}", separator, FastConvert.ToString(result.Value.X.ToDistanceInUnit(linearUnit), 5), FastConvert.ToString(result.Value.Y.ToDistanceInUnit(linearUnit), 5)));
                            break;
                    }
                }
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Dispose();
            }
        }

        internal static void ExportTimeSeriesToFile(
          Stream stream,
          string separator,
          IDocumentContext documentContext,
          EntityDictionary<ITechnicalPoint, (IPositionDifference Difference, double QLat, double QLon)> results,
          TimeSeriesChartTemplate timeSeriesChartTemplate,
          LinearUnit linearUnit,
          DateTimeFormat dateTimeFormat = null)
        {
            StreamWriter streamWriter = null;
            try
            {
                if (dateTimeFormat == null)
                    dateTimeFormat = documentContext?.GNSSSettings?.Current?.DateTimeFormat ?? new DateTimeFormat();
                dateTimeFormat = CloneFactoryExtensions.Clone(dateTimeFormat);
                dateTimeFormat.Precision = 2;
                streamWriter = new StreamWriter(stream);
                // Rows come out in the order the underlying Dictionary enumerates, not sorted by
                // time.
                foreach (KeyValuePair<ITechnicalPoint, (IPositionDifference Difference, double QLat, double QLon)> keyValuePair in (Dictionary<ITechnicalPoint, (IPositionDifference Difference, double QLat, double QLon)>)results)
                {
                    TimeSeriesResultKind resultKind = timeSeriesChartTemplate.ResultKind;
                    // EnuByTime has no case here, so with that kind nothing is written.
                    switch (resultKind)
                    {
                        case TimeSeriesResultKind.LocalGridByTime:
                            // The time comes from the point's own DateTime, with no GPS-time
                            // conversion. A NaN quality is written as 0; other quality values are
                            // converted to linearUnit, unlike in the first overload.
                            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "{1}{0}{2}{0}{3}{0}{4}" + "{0}{5}{0}{6}", separator, DateTimeFormatter.Default.ToString(keyValuePair.Key.DateTime, dateTimeFormat), FastConvert.ToString(keyValuePair.Value.Difference.DX.ToDistanceInUnit(linearUnit), 5), FastConvert.ToString(keyValuePair.Value.Difference.DY.ToDistanceInUnit(linearUnit), 5), FastConvert.ToString(keyValuePair.Value.Difference.DZ.ToDistanceInUnit(linearUnit), 5), FastConvert.ToString(double.IsNaN(keyValuePair.Value.QLat) ? 0.0 : keyValuePair.Value.QLat.ToDistanceInUnit(linearUnit), 5), FastConvert.ToString(double.IsNaN(keyValuePair.Value.QLon) ? 0.0 : keyValuePair.Value.QLon.ToDistanceInUnit(linearUnit), 5)));
                            continue;
                        case TimeSeriesResultKind.LocalGrid:
                            // This layout writes DX and then DZ; DY is not written.
                            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "{1}{0}{2}", separator, FastConvert.ToString(keyValuePair.Value.Difference.DX.ToDistanceInUnit(linearUnit), 5), FastConvert.ToString(keyValuePair.Value.Difference.DZ.ToDistanceInUnit(linearUnit), 5)));
                            continue;
                    }
                }
            }
            finally
            {
                streamWriter?.Dispose();
            }
        }

        internal static System.Windows.DataTemplate GetControlTemplateForHeightChart(
          System.Windows.FrameworkElement frameworkElement)
        {
            // Returns null when the resource exists but is not a DataTemplate. WPF's FindResource
            // throws if the key is missing entirely.
            return frameworkElement.FindResource(LogicalNames.IsTimeSeriesChartTemplate) as System.Windows.DataTemplate;
        }

        internal static AverageNullableSampling GetAverageNullableSampling(
          string name,
          Color color,
          Func<double, double, bool> forceSkipValue = null,
          Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            // Statistics updates are switched off and the series name is stored as Tag, so callers
            // can match the collection back to its name.
            ChartDataItemCollection itemCollection1 = new ChartDataItemCollection(name);
            itemCollection1.Color = color;
            itemCollection1.CanUpdateStatistics = false;
            ChartDataItemCollection itemCollection2 = itemCollection1;
            itemCollection2.Tag = name;
            // The step of 1 is passed to the constructor.
            return new AverageNullableSampling(itemCollection2, 1, forceSkipValue, forceAddEmptyValueByTimeSpan);
        }

        internal static GenericNullablePairSampling GetGenericNullablePairSampling(
          string name,
          Color color,
          int count,
          Func<double, double, bool> forceSkipValue = null,
          Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            // The step grows with count so that a series is thinned to about 700 samples. For
            // example, count 700 gives 1, 701 gives 701/700+1 = 2, and 1500 gives 1500/700+1 = 3.
            int num = 1;
            if (count > 700)
                num = count / 700 + 1;
            ChartDataItemCollection itemCollection1 = new ChartDataItemCollection(name);
            itemCollection1.Color = color;
            itemCollection1.CanUpdateStatistics = false;
            itemCollection1.Tag = name;
            ChartDataItemCollection itemCollection2 = itemCollection1;
            // The skip and empty-value callbacks are each passed in two positions, with null in
            // the two other slots.
            return new GenericNullablePairSampling(num, itemCollection2, forceSkipValue, null, forceAddEmptyValueByTimeSpan, forceSkipValue, null, forceAddEmptyValueByTimeSpan);
        }
    }
}
