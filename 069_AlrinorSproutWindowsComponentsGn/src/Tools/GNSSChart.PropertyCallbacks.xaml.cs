/*
 * Handles dependency property changes for the chart. Each static callback casts the changed object
 * to GNSSChart and does nothing when the cast fails. Otherwise it passes the new value to an
 * instance update method or sets control visibility directly.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
  /// <summary>
  /// Interaction logic for GNSSChart.xaml
  /// </summary>
  public partial class GNSSChart : UserControl
  {
    #region SetValue

    /// <summary>
    /// Unboxes the new value as DateTimeFormat, so a value of any other type throws at the cast.
    /// </summary>
    private static void OnDateTimeFormatPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      GNSSChart gnssPointCoreEngineRmsView = d as GNSSChart;
      gnssPointCoreEngineRmsView?.UpdateDateTimeFormat((DateTimeFormat)e.NewValue);
    }

    /// <summary>
    /// Passes the new result together with the result currently read from the instance property.
    /// </summary>
    private static void OnGNSSKernelResultPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      GNSSChart gnssPointCoreEngineRmsView = d as GNSSChart;
      gnssPointCoreEngineRmsView?.UpdateGNSSKernelResult((IGNSSKernelResult)e.NewValue, gnssPointCoreEngineRmsView.GNSSKernelResult);
    }

    private static void OnIsLegendVisibleChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      GNSSChart gnssPointCoreEngineRmsView = d as GNSSChart;
      if (gnssPointCoreEngineRmsView != null)
      {
        // The legend and its grid splitter are shown or collapsed together, so the splitter never
        // appears without the legend.
        if ((bool)e.NewValue == true)
        {
          gnssPointCoreEngineRmsView.PART_Legend.Visibility = Visibility.Visible;
          gnssPointCoreEngineRmsView.PART_GridSplitter.Visibility = Visibility.Visible;
        }
        else
        {
          gnssPointCoreEngineRmsView.PART_Legend.Visibility = Visibility.Collapsed;
          gnssPointCoreEngineRmsView.PART_GridSplitter.Visibility = Visibility.Collapsed;
        }
      }
    }

    /// <summary>
    /// Passes the whole event args, so UpdateLinearUnit can read both the old and new values.
    /// </summary>
    private static void OnLinearUnitPropertyPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      GNSSChart gnssPointCoreEngineRmsView = d as GNSSChart;
      gnssPointCoreEngineRmsView?.UpdateLinearUnit(e);
    }

    private static void OnShowScrollBarsPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      GNSSChart gnssPointCoreEngineRmsView = d as GNSSChart;
      // The type check skips null or non-bool values that would otherwise throw during unboxing.
      if (gnssPointCoreEngineRmsView != null && e.NewValue is bool)
      {
        gnssPointCoreEngineRmsView.UpdateShowScrollBars((bool)e.NewValue);
      }
    }

    /// <summary>
    /// Rebuilds the title from the current title text, the new prefix and the suffix still stored
    /// on the control.
    /// </summary>
    private static void OnTitlePrefixPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      GNSSChart gnssPointCoreEngineRmsView = d as GNSSChart;
      gnssPointCoreEngineRmsView?.UpdateChartTitle(gnssPointCoreEngineRmsView.ChartTitle.Text, (string)e.NewValue, gnssPointCoreEngineRmsView.TitleSufix);
    }

    /// <summary>
    /// Mirrors the prefix callback: the new suffix is combined with the stored prefix.
    /// </summary>
    private static void OnTitleSufixPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      GNSSChart gnssPointCoreEngineRmsView = d as GNSSChart;
      gnssPointCoreEngineRmsView?.UpdateChartTitle(gnssPointCoreEngineRmsView.ChartTitle.Text, gnssPointCoreEngineRmsView.TitlePrefix, (string)e.NewValue);
    }

    #endregion
  }
}
