using System;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Selects and applies a <see cref="DataTemplate"/> to a graph line that is displayed
    /// in a <see cref="Legend"/>.
    /// </summary>
    public sealed class LegendTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// The <see cref="DataTemplate"/> that is selected and applied to a graph line in a legend.
        /// </summary>
        private DataTemplate defaultDataTemplate;

        /// <summary>
        /// The <see cref="DataTemplate"/> that is selected and applied to a Dillution Of Precision 
        /// graph lines in a legend.
        /// </summary>
        private DataTemplate dilutionOfPrecisionDataTemplate;

        /// <summary>
        /// The <see cref="DataTemplate"/> that is selected and applied to Elevation or Azimut 
        /// graph lines in a legend.
        /// </summary>
        private DataTemplate elevationAzimuthDataTemplate;

        /// <summary>
        /// The <see cref="DataTemplate"/> that is selected and applied to Observations Statistics 
        /// graph lines in a legend.
        /// </summary>
        private DataTemplate observationStatisticsDataTemplate;

        /// <summary>
        /// The <see cref="DataTemplate"/> that is selected and applied to Residual Double Difference 
        /// graph lines in a legend.
        /// </summary>
        private DataTemplate residualsDoubleDifferenceDataTemplate;

        /// <summary>
        /// The <see cref="DataTemplate"/> that is selected and applied to Residual Single Difference 
        /// graph lines in a legend.
        /// </summary>
        private DataTemplate residualsSingleDifferenceDataTemplate;

        /// <summary>
        /// The <see cref="DataTemplate"/> that is selected and applied to Residual Triple Difference 
        /// graph lines in a legend.
        /// </summary>
        private DataTemplate residualsTripleDifferenceDataTemplate;

        /// <summary>
        /// The <see cref="DataTemplate"/> that is selected and applied to Tracking Status 
        /// graph lines in a legend.
        /// </summary>
        private DataTemplate trackingStatusDataTemplate;

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is selected and applied to a graph line in a legend.
        /// </summary>
        public DataTemplate DefaultDataTemplate
        {
            get => this.defaultDataTemplate;
            set
            {
                this.defaultDataTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is selected and applied to a graph line in a legend.
        /// </summary>
        public DataTemplate DilutionOfPrecisionDataTemplate
        {
            get => this.dilutionOfPrecisionDataTemplate;
            set
            {
                this.dilutionOfPrecisionDataTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is selected and applied to a Elevation or Azimut 
        /// graph lines in a legend.
        /// </summary>
        public DataTemplate ElevationAzimuthDataTemplate
        {
            get => this.elevationAzimuthDataTemplate;
            set
            {
                this.elevationAzimuthDataTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is selected and applied to a Observations Statistics 
        /// graph lines in a legend.
        /// </summary>
        public DataTemplate ObservationStatisticsDataTemplate
        {
            get => this.observationStatisticsDataTemplate;
            set
            {
                this.observationStatisticsDataTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is selected and applied to 
        /// Double-Difference graph lines in a legend.
        /// </summary>
        public DataTemplate ResidualsDoubleDifferenceDataTemplate
        {
            get => this.residualsDoubleDifferenceDataTemplate;
            set
            {
                this.residualsDoubleDifferenceDataTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is selected and applied to 
        /// Single-Difference graph lines in a legend.
        /// </summary>
        public DataTemplate ResidualsSingleDifferenceDataTemplate
        {
            get => this.residualsSingleDifferenceDataTemplate;
            set
            {
                this.residualsSingleDifferenceDataTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is selected and applied to 
        /// Triple-Difference graph lines in a legend.
        /// </summary>
        public DataTemplate ResidualsTripleDifferenceDataTemplate
        {
            get => this.residualsTripleDifferenceDataTemplate;
            set
            {
                this.residualsTripleDifferenceDataTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is selected and applied to a Tracking Status 
        /// graph lines in a legend.
        /// </summary>
        public DataTemplate TrackingStatusDataTemplate
        {
            get => this.trackingStatusDataTemplate;
            set
            {
                this.trackingStatusDataTemplate = value;
            }
        }

        /// <summary>
        /// Return a <see cref="DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>A <see cref="DataTemplate"/> or null.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Anything that is not a ChartItem, or a ChartItem without a chart template, gets no
            // template, so WPF falls back to its default presentation for that legend entry.
            if (!(item is ChartItem chartItem) ||
                chartItem.ChartTemplate is null)
            {
                return null;
            }

            // The default enum value counts as "no kind chosen" and also returns null instead of
            // the default template, so an unset kind shows nothing specific.
            if (chartItem.ChartTemplate.Kind == default(ChartTemplateKind))
            {
                return null;
            }

            // Each kind maps to one of the configured template properties; a property left unset
            // in XAML makes this return null for that kind.
            switch (chartItem.ChartTemplate.Kind)
            {                
                // These position and visibility related kinds all share the elevation and azimuth
                // legend layout.
                case ChartTemplateKind.Azimuth:
                case ChartTemplateKind.Elevation:
                case ChartTemplateKind.Skyplot:
                case ChartTemplateKind.TrackedSatelliteCount:
                case ChartTemplateKind.SatelliteCount:
                case ChartTemplateKind.SatelliteVisibility:
                    return this.ElevationAzimuthDataTemplate;

                case ChartTemplateKind.DilutionOfPrecision:
                    return this.DilutionOfPrecisionDataTemplate;

                case ChartTemplateKind.ObservationStatistics:
                    return this.ObservationStatisticsDataTemplate;

                case ChartTemplateKind.Residuals:
                    // Only a ResidualChartTemplate carries a ResidualKind; any other template of
                    // the Residuals kind falls through to the single-difference layout.
                    if (chartItem.ChartTemplate is ResidualChartTemplate residualChartTemplate)
                    {
                        var residualKind = residualChartTemplate.ResidualKind;

                        // Double and triple differences get their own layouts; every other
                        // ResidualKind, including single differences, uses the single-difference
                        // template below.
                        if (residualKind == ResidualKind.DoubleDifferences)
                        {
                            return this.ResidualsDoubleDifferenceDataTemplate;
                        }
                        else if (residualKind == ResidualKind.TripleDifferences)
                        {
                            return this.ResidualsTripleDifferenceDataTemplate;
                        }
                    }

                    return this.ResidualsSingleDifferenceDataTemplate;

                case ChartTemplateKind.TrackingStatus:
                    return this.TrackingStatusDataTemplate;
                // These kinds are listed explicitly although they yield the same result as the
                // default branch, so the mapping for each known kind stays visible.
                case ChartTemplateKind.SvPositions:
                case ChartTemplateKind.Tracking:
                case ChartTemplateKind.CycleSlips:
                case ChartTemplateKind.AmbiguityStatistics:
                    return this.DefaultDataTemplate;

                // Any kind added to ChartTemplateKind later lands here and shows the default
                // legend layout until it is given a case.
                default:
                    return this.DefaultDataTemplate;
            }
        }
    }
}
