/*
 * Supports GNSS result charts: it picks the residual kinds that fit a kernel result, checks for
 * observation statistics, saves chart data as CSV or text and chart visuals as PNG, restyles line
 * series strokes and builds stacked-bar ambiguity coverage series. Both save methods follow the
 * same order: prefill the picker from a user file-system cache entry, show the dialog, write the
 * file, report any failure, then store the chosen path back. They share one cache key, so data and
 * image exports remember a single last-used path between them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;

using NLog;

using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;

    internal abstract partial class ChartUtility
    {
        /// <summary>
        /// Only the first position decides the result. An SPP position gives Undifferenced, while
        /// any other position gives single, double and triple differences. With no positions the
        /// set is empty. A null argument casts to null and then fails at the Positions access,
        /// because nothing here checks for null.
        /// </summary>
        internal static HashSet<ResidualKind> GetValidResidualKind( Object gnssKernelResult )
        {
            HashSet<ResidualKind> result = new HashSet<ResidualKind>();
            var gnssMeasurement = ((IGNSSKernelResult)gnssKernelResult).Positions.FirstOrDefault();
            if( gnssMeasurement != null )
            {
                if( gnssMeasurement.IsSPP() )
                {
                    result.Add( ResidualKind.Undifferenced );
                }
                else
                {
                    result.Add( ResidualKind.SingleDifferences );
                    result.Add( ResidualKind.DoubleDifferences );
                    result.Add( ResidualKind.TripleDifferences );
                }
            }

            return result;
        }

        internal static Boolean HasKernelResultStatistics( Object gnssKernelResult )
        {
            // The null check short-circuits before the cast, so a null result yields false instead
            // of throwing.
            return gnssKernelResult != null && ((IGNSSKernelResult)gnssKernelResult).ObservationStatistic != null;
        }

        // ReSharper disable once CyclomaticComplexity
        internal static void SaveToData( Object chartItem )
        {
            // Without an export delegate there is nothing to write, so no dialog is shown.
            if( ((ChartItem)chartItem).ExportData == null )
            {
                return;
            }

            // reset selected file
            var saveFile = new SaveFileLocationPicker { FileSystemTreeCustomizer = new FileSystemTreeCustomizer( Alrinor.Sprout.Windows.Components.Contracts.FileSystemTreeCustomizerKeys.ExportChartData ) };
            saveFile.ExtensionFilters.Add( new ExtensionFilter( Resources.Chart_Format_CSV, Constants.FileExtensions.Csv ) );
            saveFile.ExtensionFilters.Add( new ExtensionFilter( Resources.Chart_Format_Txt, Constants.FileExtensions.Txt ) );

            var cache = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<UserFileSystemCache>().Value;
            // The picker is prefilled only when the cached value is a string naming a file that
            // still exists; otherwise it keeps its default selection.
            if( cache.Get( Constants.CacheKeys.SelectedExportFilePath ) is String filename && File.Exists( filename ) )
            {
                saveFile.SelectedFile = filename;
            }

            FeedbackProvider.AttachFeedback( saveFile );
            // Any result other than true, such as a cancelled dialog, returns below before the
            // cache is touched.
            var result = saveFile.ShowDialog( System.Windows.Application.Current.MainWindow );
            try
            {
                const Boolean expected = true;
                if( result == expected )
                {
                    // FileMode.Create truncates an existing file or creates a new one, so the
                    // export always replaces earlier contents.
                    using( var stream = (FileStream)File.Open( saveFile.SelectedFile, FileMode.Create ) )
                    {
                        var ext = Path.GetExtension( saveFile.SelectedFile );
                        const String txtSeparator = "  ";
                        // The extension must equal the CSV constant exactly, since String.Equals
                        // is ordinal and case-sensitive. For example, "out.csv" gets the invariant
                        // list separator (a comma), while "out.txt" or "out.CSV" gets two spaces.
                        String separator = !String.IsNullOrEmpty( ext ) && String.Equals( Constants.FileExtensions.Csv, ext ) ? CultureInfo.InvariantCulture.TextInfo.ListSeparator : txtSeparator;
                        ((ChartItem)chartItem).ExportData( stream, separator );
                    }
                }
                else
                {
                    return;
                }
            }
            catch( Exception ex )
            {
                ((Logger)Logger).Error( ex, ex.Message );
                // Open and write errors are logged and shown with the chosen path. Execution then
                // falls through to the cache update, so a path that failed to save is still
                // remembered.
                TaskDialog.ShowError( String.Format( CultureInfo.CurrentCulture, Resources.File_FailSave, saveFile.SelectedFile ) );
            }

            // This line is reached only after a confirmed dialog. The path is stored with infinite
            // absolute expiration, so it stays until the cache itself drops it.
            cache.Set( Constants.CacheKeys.SelectedExportFilePath, saveFile.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration );
        }

        internal static void SaveToImage( Object frameworkElement )
        {
            // reset selected file
            var saveFile = new SaveFileLocationPicker { FileSystemTreeCustomizer = new FileSystemTreeCustomizer( Alrinor.Sprout.Windows.Components.Contracts.FileSystemTreeCustomizerKeys.ExportChartImage ) };
            // PNG is the only format offered, because the screenshot is always encoded with a PNG
            // encoder.
            saveFile.ExtensionFilters.Add( new ExtensionFilter( Resources.Chart_ImageFormat_PNG, Constants.FileExtensions.Png ) );

            var cache = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<UserFileSystemCache>().Value;
            // The key is the same one SaveToData uses, so a path chosen for a CSV export can
            // prefill this image dialog if that file still exists, and the reverse also holds.
            if( cache.Get( Constants.CacheKeys.SelectedExportFilePath ) is String filename && File.Exists( filename ) )
            {
                saveFile.SelectedFile = filename;
            }

            FeedbackProvider.AttachFeedback( saveFile );
            var result = saveFile.ShowDialog( System.Windows.Application.Current.MainWindow );
            try
            {
                const Boolean expected = true;
                if( result == expected )
                {
                    // The stream is disposed when the using block ends, even if the screenshot
                    // call throws, so the file handle is released before the error dialog appears.
                    using( var stream = (Stream)File.Open( saveFile.SelectedFile, FileMode.Create ) )
                    {
                        ((FrameworkElement)frameworkElement).SaveFrameworkElementScreenshotToPngStream( stream, new PngBitmapEncoder() );
                    }
                }
                else
                {
                    return;
                }
            }
            catch( Exception ex )
            {
                ((Logger)Logger).Error( ex, ex.Message );
                TaskDialog.ShowError( String.Format( CultureInfo.CurrentCulture, Resources.File_FailSave, saveFile.SelectedFile ) );
            }

            cache.Set( Constants.CacheKeys.SelectedExportFilePath, saveFile.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration );
        }

        /// <summary>
        /// The series types are tried in order and the first match wins. A series of any other
        /// type, or null, is left unchanged. The stroke is cast to Brush, so a non-brush stroke
        /// throws, while a null stroke clears the brush.
        /// </summary>
        internal static void UpdateRepresentation( object chartSeries, object stroke, Double strokeThickness )
        {
            if( chartSeries is ScatterLineSeries scatterLineSeries )
            {
                scatterLineSeries.Stroke = (Brush)stroke;
                scatterLineSeries.StrokeThickness = strokeThickness;
            }
            else if( chartSeries is LineSeries lineSeries )
            {
                lineSeries.Stroke = (Brush)stroke;
                lineSeries.StrokeThickness = strokeThickness;
            }
            else if( chartSeries is RadarLineSeries radarLineSeries )
            {
                radarLineSeries.Stroke = (Brush)stroke;
                radarLineSeries.StrokeThickness = strokeThickness;
            }
            else
            {
                if( chartSeries is PolarLineSeries polarLineSeries )
                {
                    polarLineSeries.Stroke = (Brush)stroke;
                    polarLineSeries.StrokeThickness = strokeThickness;
                }
            }
        }

        /// <summary>
        /// Four stacked series are built: fixed, not fixed, not fixed with contradiction, and not
        /// fixed because of missing phase. Colours come from AmbiguityGNSSFrequency indices 0 to 3,
        /// so that list needs at least four entries. A system and band pair without a coverage
        /// entry gets no bar in any series.
        /// </summary>
        private static void AddAmbiguityFrequencyCoverage( Object item, Object ambiguityStatistic )
        {
            ((ChartItem)item).ChartKind = ChartKind.BarStacked;

            // The fixed and contradiction series turn off statistics updates. The not-fixed and
            // missing-phase series below hide their statistic value instead.
            var chartFixedDataItemCollection = new ChartDataItemCollection( Resources.Chart_Fixed )
            {
                Color = AmbiguityGNSSFrequency[ 0 ],
                ChartParameters = CreateParameters(),
                CanUpdateStatistics = false
            };
            var chartNotFixedDataItemCollection = new ChartDataItemCollection( Resources.Chart_NotFixed )
            {
                Color = AmbiguityGNSSFrequency[ 1 ],
                ChartParameters = CreateParameters(),
                DisplayStatisticValue = false
            };
            var chartNotFixedContradictionDataItemCollection = new ChartDataItemCollection( Resources.Chart_NotFixedContradiction )
            {
                Color = AmbiguityGNSSFrequency[ 2 ],
                ChartParameters = CreateParameters(),
                CanUpdateStatistics = false
            };
            // Unlike the other three series, this one takes its ChartParameters from the resource
            // label itself and not from CreateParameters.
            var chartNotFixedMissingPhaseDataItemCollection = new ChartDataItemCollection( Resources.Chart_PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase )
            {
                Color = AmbiguityGNSSFrequency[ 3 ],
                ChartParameters = Resources.Chart_PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase,
                DisplayStatisticValue = false
            };
            // The loop covers every system the template allows and, within each, every band the
            // template allows for that system.
            foreach( var satelliteSystem in AmbiguityStatisticsChartTemplate.GetValidSatelliteSystems() )
            {
                foreach( var frequencyBand in AmbiguityStatisticsChartTemplate.GetValidFrequencyBands( satelliteSystem ) )
                {
                    // The category label joins the system's flag translation, the export separator
                    // and the band's text for that system. The same label is used in all four
                    // series, so their bars stack on one category.
                    var xValue = satelliteSystem.GetFlagsTranslation() + Constants.ExportSeparatorWhiteSpace + frequencyBand.ToString( satelliteSystem );
                    // Each series gets its item only when a statistic exists for this exact system
                    // and band pair. This keeps all four series aligned on the same categories.
                    if( ((IGNSSAmbiguityStatistic)ambiguityStatistic).AmbiguityFrequencyCoverage.TryGetValue( new GNSSFrequency( satelliteSystem, frequencyBand ), out var statistic ) )
                    {
                        // The label shows the raw fraction in the export format with invariant
                        // culture, while the bar height is the fraction times 100. For example,
                        // 0.25 gives the label from 0.25 and a height of 25. A NaN fraction gives
                        // an empty label, but NaN still goes into YValue.
                        var chartNotFixedItem = new ChartDataItem<String, Double>
                        {
                            Label = Double.IsNaN( statistic.PercentageOfNotFixedAmbiguities ) ? String.Empty : statistic.PercentageOfNotFixedAmbiguities.ToString( Resources.DoubleExportFormat, CultureInfo.InvariantCulture ),
                            XValue = xValue,
                            YValue = statistic.PercentageOfNotFixedAmbiguities * 100,
                            Color = chartNotFixedDataItemCollection.Color
                        };
                        chartNotFixedDataItemCollection.Add( chartNotFixedItem, false );

                        // The fixed fraction goes through the same steps: it is blanked in the
                        // label when NaN and scaled by 100 for the height.
                        var chartFixedItem = new ChartDataItem<String, Double>
                        {
                            Label = Double.IsNaN( statistic.PercentageOfFixedAmbiguities ) ? String.Empty : statistic.PercentageOfFixedAmbiguities.ToString( Resources.DoubleExportFormat, CultureInfo.InvariantCulture ),
                            XValue = xValue,
                            YValue = statistic.PercentageOfFixedAmbiguities * 100,
                            Color = chartFixedDataItemCollection.Color
                        };
                        chartFixedDataItemCollection.Add( chartFixedItem, false );

                        // Contradicting not-fixed ambiguities are handled the same way: the label
                        // is blanked on NaN and the height is the fraction times 100.
                        var chartNotFixedContradictionItem = new ChartDataItem<String, Double>
                        {
                            Label = Double.IsNaN( statistic.PercentageOfNotFixedAmbiguitiesWithContradiction ) ? String.Empty : statistic.PercentageOfNotFixedAmbiguitiesWithContradiction.ToString( Resources.DoubleExportFormat, CultureInfo.InvariantCulture ),
                            XValue = xValue,
                            YValue = statistic.PercentageOfNotFixedAmbiguitiesWithContradiction * 100,
                            Color = chartNotFixedContradictionDataItemCollection.Color
                        };
                        chartNotFixedContradictionDataItemCollection.Add( chartNotFixedContradictionItem, false );

                        // Here the label is blanked when the fraction is almost zero rather than
                        // NaN, so small missing-phase shares leave no text on the bar.
                        var chartItemNotFixedMissingPhase = new ChartDataItem<String, Double>
                        {
                            Label = statistic.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase.AlmostZero() ? String.Empty : statistic.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase.ToString( Resources.DoubleExportFormat, CultureInfo.InvariantCulture ),
                            XValue = xValue,
                            YValue = statistic.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase * 100,
                            Color = chartNotFixedMissingPhaseDataItemCollection.Color
                        };
                        // After the loops, the four collections are attached in the order fixed,
                        // not fixed, contradiction, missing phase, which sets their order in the
                        // chart's collection list.
                        chartNotFixedMissingPhaseDataItemCollection.Add( chartItemNotFixedMissingPhase, false );
                    }
                }
            }

            ((ChartItem)item).DataItemCollection.Add( chartFixedDataItemCollection );
            ((ChartItem)item).DataItemCollection.Add( chartNotFixedDataItemCollection );
            ((ChartItem)item).DataItemCollection.Add( chartNotFixedContradictionDataItemCollection );
            ((ChartItem)item).DataItemCollection.Add( chartNotFixedMissingPhaseDataItemCollection );
        }
    }
}
