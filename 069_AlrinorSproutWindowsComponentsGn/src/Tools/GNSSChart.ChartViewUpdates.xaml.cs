namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
  using System.Globalization;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using Alrinor.Sprout.ComponentModel;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Math.Units;
  using Telerik.Charting;
  using Telerik.Windows.Controls;
  using Telerik.Windows.Controls.ChartView;

  /// <summary>
  /// Interaction logic for GNSSChart.xaml
  /// </summary>
  public partial class GNSSChart : UserControl
  {
    private void UpdateCartesianChartAxis(IChartItem item)
    {
      Telerik.Windows.Controls.ChartView.ChartAnnotationLabelDefinition horizontalLineLabelDefinition;
      Telerik.Windows.Controls.ChartView.ChartAnnotationLabelDefinition verticalLineLabelDefinition;

      horizontalLineLabelDefinition = new Telerik.Windows.Controls.ChartView.ChartAnnotationLabelDefinition();
      horizontalLineLabelDefinition.Location = ChartAnnotationLabelLocation.Left;
      horizontalLineLabelDefinition.HorizontalAlignment = HorizontalAlignment.Right;
      horizontalLineLabelDefinition.VerticalAlignment = VerticalAlignment.Center;
      horizontalLineLabelDefinition.Template = this.GNSSChartView.Resources["ChartLinearVerticalLabelTemplate"] as DataTemplate;
      horizontalLineLabelDefinition.Format = StaticStrings.ChartsMeterLabelDateTimeFormat;

      verticalLineLabelDefinition = new Telerik.Windows.Controls.ChartView.ChartAnnotationLabelDefinition();
      verticalLineLabelDefinition.Location = ChartAnnotationLabelLocation.Bottom;
      verticalLineLabelDefinition.VerticalAlignment = VerticalAlignment.Top;
      verticalLineLabelDefinition.HorizontalAlignment = HorizontalAlignment.Center;
      verticalLineLabelDefinition.Template = this.GNSSChartView.Resources["ChartDateTimeHorizontalLabelTemplate"] as DataTemplate;
      verticalLineLabelDefinition.Format = this.LabelDateTimeFormat;

      ChartAxisKind horizontalAxisKind = item.HorizontalAxis;

      if (horizontalAxisKind == ChartAxisKind.Categorical)
      {
        // An existing categorical axis is reused, so the crosshair format is switched only when a
        // new axis is created. Otherwise the date-time default set above stays in place.
        if (this.PART_RadCartesianChart.HorizontalAxis is Telerik.Windows.Controls.ChartView.CategoricalAxis == false)
        {
          this.PART_RadCartesianChart.HorizontalAxis = new Telerik.Windows.Controls.ChartView.CategoricalAxis()
          {
            LabelFitMode = AxisLabelFitMode.MultiLine,
          };

          verticalLineLabelDefinition.Format = StaticStrings.StandardsNumberFormatFourDecimals;
        }
      }
      else if (horizontalAxisKind == ChartAxisKind.DateTimeContinous)
      {
        // Same reuse rule as the categorical case: the date-time label format is reapplied only
        // when the axis is replaced.
        if (this.PART_RadCartesianChart.HorizontalAxis is Telerik.Windows.Controls.ChartView.DateTimeContinuousAxis == false)
        {
          this.PART_RadCartesianChart.HorizontalAxis = new Telerik.Windows.Controls.ChartView.DateTimeContinuousAxis()
          {
            LabelFitMode = AxisLabelFitMode.MultiLine,
            MaximumTicks = 6,
            PlotMode = AxisPlotMode.OnTicks,
            LabelTemplate = this.PART_RadCartesianChart.Resources["ChartDateTimeLabelTemplate"] as DataTemplate
          };

          verticalLineLabelDefinition.Format = this.LabelDateTimeFormat;
        }
      }
      else
      {
        // A linear horizontal axis is always rebuilt, with infinite bounds, so no range from an
        // earlier item carries over before the range is set further down.
        this.PART_RadCartesianChart.HorizontalAxis = new Telerik.Windows.Controls.ChartView.LinearAxis()
        {
          LabelFitMode = AxisLabelFitMode.MultiLine,
          LabelTemplate = null,
          Maximum = double.PositiveInfinity,
          Minimum = double.NegativeInfinity,
        };

        // A null measure base means the value has no unit, so it is shown with four decimals.
        // Otherwise the meter label format is used.
        verticalLineLabelDefinition.Format = item.XMeasureBase == null
          ? StaticStrings.StandardsNumberFormatFourDecimals : StaticStrings.ChartsMeterLabelDateTimeFormat;
      }

      ChartAxisKind verticalAxisKind = item.VerticalAxis;

      if (verticalAxisKind == ChartAxisKind.Categorical)
      {
        // Unlike the horizontal side, a categorical vertical axis is always replaced, and its
        // crosshair format is always set.
        this.PART_RadCartesianChart.VerticalAxis = new Telerik.Windows.Controls.ChartView.CategoricalAxis()
        {
          LabelFitMode = AxisLabelFitMode.MultiLine,
          Margin = new Thickness(14, 0, 0, 0) // Left, Top, Right, Bottom
        };

        horizontalLineLabelDefinition.Format = StaticStrings.StandardsNumberFormatFourDecimals;
      }
      else if (verticalAxisKind == ChartAxisKind.DateTimeContinous)
      {
        if (this.PART_RadCartesianChart.VerticalAxis is Telerik.Windows.Controls.ChartView.DateTimeContinuousAxis == false)
        {
          this.PART_RadCartesianChart.VerticalAxis = new Telerik.Windows.Controls.ChartView.DateTimeContinuousAxis()
          {
            LabelTemplate = this.PART_RadCartesianChart.Resources["ChartDateTimeLabelTemplate"] as DataTemplate,
            Margin = new Thickness(14, 0, 0, 0),
            LabelFitMode = AxisLabelFitMode.MultiLine,
            MaximumTicks = 5
          };

          horizontalLineLabelDefinition.Format = this.LabelDateTimeFormat;
        }
      }
      else
      {
        this.PART_RadCartesianChart.VerticalAxis = new Telerik.Windows.Controls.ChartView.LinearAxis()
        {
          LabelFitMode = AxisLabelFitMode.MultiLine,
          Margin = new Thickness(14, 0, 0, 0)
        };

        // Same null measure base rule as the horizontal linear axis.
        horizontalLineLabelDefinition.Format = item.YMeasureBase == null
          ? StaticStrings.StandardsNumberFormatFourDecimals : StaticStrings.ChartsMeterLabelDateTimeFormat;
      }

      // The unit is appended in brackets only when present, for example "Height [m]".
      this.PART_RadCartesianChart.HorizontalAxis.Title = string.IsNullOrEmpty(item.XAxisUnit)
        ? item.XAxisTitle : string.Format(CultureInfo.CurrentCulture, "{0} [{1}]", item.XAxisTitle, item.XAxisUnit);

      this.PART_RadCartesianChart.VerticalAxis.Title = string.IsNullOrEmpty(item.YAxisUnit)
        ? item.YAxisTitle : string.Format(CultureInfo.CurrentCulture, "{0} [{1}]", item.YAxisTitle, item.YAxisUnit);

      // The range is fetched only for a linear vertical axis; categorical and date-time axes scale
      // themselves.
      var verticalAxis = this.PART_RadCartesianChart.VerticalAxis as Telerik.Windows.Controls.ChartView.LinearAxis;

      if (verticalAxis != null)
      {
        double minimumY;
        double maximumY;
        item.GetLinearVerticalAxisRange(out minimumY, out maximumY);
        verticalAxis.Minimum = minimumY;
        verticalAxis.Maximum = maximumY;
      }

      var horizontalAxis = this.PART_RadCartesianChart.HorizontalAxis as Telerik.Windows.Controls.ChartView.LinearAxis;

      if (horizontalAxis != null && item.ChartTemplate != null)
      {
        if (item.ChartTemplate.Kind == ChartTemplateKind.TrackingStatus || item.ChartTemplate.Kind == ChartTemplateKind.SatelliteVisibility)
        {
          // Tracking-status and satellite-visibility charts keep a linear horizontal axis but
          // label it through a date-time context format and a dedicated template, and they invert
          // the vertical axis.
          horizontalAxis.LabelFormat = "{DateTimeContext:'P\n'1}";
          horizontalAxis.LabelTemplate = this.GNSSChartView.Resources["ChartLinearLabelTemplate"] as DataTemplate;
          this.PART_RadCartesianChart.VerticalAxis.IsInverse = true;

          verticalLineLabelDefinition.Template = this.GNSSChartView.Resources["ChartLinearHorizontalLabelTemplate"] as DataTemplate;
          // The crosshair label format is cleared here so the template set just above decides how
          // the value is shown.
          verticalLineLabelDefinition.Format = null;
        }

        // The horizontal range is applied only when the axis is linear and a chart template
        // exists; any other axis keeps its automatic range.
        item.GetLinearHorizontalAxisRange(out double minimumX, out double maximumX);
        horizontalAxis.Minimum = minimumX;
        horizontalAxis.Maximum = maximumX;
      }

      // The crosshair definitions are assigned last, after every branch above has had a chance to
      // change their format or template.
      this.PART_ChartCrosshairBehavior.HorizontalLineLabelDefinition = horizontalLineLabelDefinition;
      this.PART_ChartCrosshairBehavior.VerticalLineLabelDefinition = verticalLineLabelDefinition;
    }

    /// <summary>
    /// When forceOverride is true, every data item gets a fresh series from the chart template,
    /// even if it already has one.
    /// </summary>
    private void UpdateCartesianChartSeries(ChartItem item, bool forceOverride)
    {
      if (item.DataItemCollection.Count != 0)
      {
        foreach (var data in item.DataItemCollection)
        {
          var series = data.Series as CartesianSeries;

          // A new series is made when the data item has none or when forceOverride is true;
          // otherwise the cached series is added again.
          if (series == null || forceOverride)
          {
            series = (CartesianSeries)ChartUtility.GetCartesianChartSeries(item.ChartKind, data, this.PART_RadCartesianChart);

            Binding binding = new Binding()
            {
              Source = data,
              Path = new PropertyPath(nameof(ChartDataItemCollection.IsVisible)),
              Converter = new System.Windows.Controls.BooleanToVisibilityConverter(),
              Mode = BindingMode.OneWay
            };

            // Series visibility follows the data item's visible flag one way, so hiding an item
            // hides its series without rebuilding it.
            BindingOperations.SetBinding(series, UIElement.VisibilityProperty, binding);

            data.Series = series;
          }

          this.PART_RadCartesianChart.Series.Add(series);
        }

        // The empty-content text is cleared only when at least one series was added, so an empty
        // collection leaves the placeholder shown.
        this.PART_RadCartesianChart.EmptyContent = string.Empty;
      }
    }

    private void UpdateChartTitle(IChartItem item)
    {
      // The fallback title is set first; either branch below runs afterwards and overwrites it
      // unless its own title is null or empty, because the string overload returns early on those.
      if (GNSSKernelResultCache == null || item.ChartTemplate == null || item.ChartTemplate.Kind == default(ChartTemplateKind))
      {
        UpdateChartTitle(item.Title, this.TitlePrefix, this.TitleSufix);
      }

      if (item.ChartTemplate != null && item.ChartTemplate.Kind == ChartTemplateKind.Residuals)
      {
        this.UpdateResidualsTitle(item);
      }
      else
      {
        this.UpdateChartTitle((string)item.Header, this.TitlePrefix, this.TitleSufix);
      }
    }

    private void UpdateChartTitle(string title, string prefix, string sufix)
    {
      // A null or empty title leaves the current title text and visibility unchanged.
      if (string.IsNullOrEmpty(title))
      {
        return;
      }

      if (!string.IsNullOrEmpty(prefix))
      {
        title = prefix + title;
      }

      if (!string.IsNullOrEmpty(sufix))
      {
        title += sufix;
      }

      this.ChartTitle.Text = title;

      if (!this.ChartTitle.IsVisible)
      {
        this.ChartTitle.Visibility = Visibility.Visible;
      }
    }

    private void UpdateChartView(ChartItem item)
    {
      // Overlapping update requests are dropped while the flag is set. Nothing in this method
      // clears it.
      if (this.isUpdating == true)
      {
        return;
      }
      else
      {
        this.isUpdating = true;
      }

      // Title, axes and series are updated in this order on the UI thread, because series are
      // added to the axes configured just before.
      Caliburn.Micro.Execute.OnUIThreadAsync(() =>
      {
        this.UpdateChartTitle(item);

        this.UpdateCartesianChartAxis(item);

        this.UpdateCartesianChartSeries(item, true);
      });
    }

    private void UpdateDateTimeFormat(DateTimeFormat newDateTimeFormat)
    {
      if (newDateTimeFormat == null)
      {
        return;
      }

      // Only the date order is taken from the new format. The date, separator and scale are fixed
      // for the two-line chart labels.
#if OTHER_DOMAIN_VERSION
      this.TwoLineDateTimeFormat = new DateTimeFormat()
      {
        Date = DateTimeFormat.DefaultDate,
        DateSepparator = DateTimeFormatKind.Slash,
        DateOrder = newDateTimeFormat.DateOrder,
        MeasurementScale = 0,
      };
#endif

      this.CreateOrUpdateCharts();
    }
  }
}
