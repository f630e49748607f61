using Alrinor.Sprout.Model.Measures;
using Telerik.Windows.Controls.ChartView;
using MeasureBase = Alrinor.Sprout.Model.Measures.MeasureBase;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    ///<summary>
    /// <C>class</C> <B><C>ChartTemplate</C></B> implements the <C>IChartTemplate</C> interface.
    /// The class defines the default settings of a chart class and generates
    /// a <C>ChartItem</C> object.
    ///</summary>
    public partial class ChartTemplate : IChartTemplate
    {
        #region Members
        /// <summary>
        /// <C>field</C> <B>groupName</B> stores the name of the charts group.
        /// </summary>
        private string groupName;

        #endregion

        #region Properties

        #region IChartTemplate
        /// <summary>
        /// <C>property</C> <B>GroupName</B> gets or sets the group name of the chart.
        /// <inheritdoc cref="IChartTemplate.GroupName" />
        /// </summary>
        public string GroupName
        {
            get
            {
                // A null or empty name falls back to the translated chart kind, and that value is
                // then cached. Setting null or empty later restores the fallback on the next read.
                if (string.IsNullOrEmpty(groupName))
                {
                    groupName = EnumTranslationProvider.GetTranslation(this.Kind);
                }
                return groupName;
            }
            set
            {
                groupName = value;
            }
        }

        /// <summary>
        /// <C>property</C> <B>Kind</B> gets or sets the kind of the chart
        /// <inheritdoc cref="IChartTemplate.Kind" />
        /// </summary>
        public ChartTemplateKind Kind { get; set; }
        #endregion

        #endregion

        #region Methods

        #region IChartTemplate
        /// <summary>
        /// <C>method</C> <B>CreateChartItem</B> creates a new chart item.
        /// <inheritdoc cref="IChartTemplate.CreateChartItem" />
        /// </summary>
        /// <param name="chartTemplateKind">Defines the chart kind</param>
        /// <param name="horizontalUnitAbbreviation">Defines the horizontal unit abbreviation.</param>
        /// <param name="verticalUnitAbbreviation">Defines the vertical unit abbreviation .</param>
        /// <returns>Returns a new chart item instance.</returns>
        public static ChartItem CreateChartItem(ChartTemplateKind chartTemplateKind, string horizontalUnitAbbreviation = null,
            string verticalUnitAbbreviation = null)
        {
            // Title and Description both come from the same translation of the kind. ChartTemplate
            // holds only the kind, so its GroupName resolves to that same translation unless set.
            ChartItem chartItem = new ChartItem
            {
                Description = GetTitle(chartTemplateKind),
                Title = GetTitle(chartTemplateKind),
                XLabel = GetHorizontalAxisLabel(chartTemplateKind),
                YLabel = GetVerticalAxisLabel(chartTemplateKind),
                XUnit = horizontalUnitAbbreviation,
                YUnit = verticalUnitAbbreviation,
                XMeasureBase = GetHorizontalAxisMeasureBase(chartTemplateKind),
                YMeasureBase = GetVerticalAxisMeasureBase(chartTemplateKind),
                HorizontalAxis = GetHorizontalAxisKind(chartTemplateKind),
                VerticalAxis = GetVerticalAxisKind(chartTemplateKind),
                ChartTemplate = new ChartTemplate {Kind = chartTemplateKind}
            };
            return chartItem;
        }

        #region Helper

        /// <summary>
        /// <C>method</C><B>GetHorizontalAxisKind</B> returns the horizontal axis kind of the requested 
        /// <C>chartTemplateKind</C>.
        /// </summary>
        /// <param name="chartTemplateKind">Defines the chart kind.</param>
        /// <returns>Returns the horizontal axis kind of the requested <C>chartTemplateKind</C>.</returns>
        protected static ChartAxisKind GetHorizontalAxisKind(ChartTemplateKind chartTemplateKind)
        {
            // Time-series charts get a continuous date-time axis. Categorical is used only for
            // AmbiguityStatistics, and every kind not listed falls through to Linear.
            switch (chartTemplateKind)
            {
                case ChartTemplateKind.Azimuth:
                case ChartTemplateKind.Elevation:
                case ChartTemplateKind.DilutionOfPrecision:
                case ChartTemplateKind.Residuals:
                case ChartTemplateKind.TrackedSatelliteCount:
                case ChartTemplateKind.SatelliteCount:
                    return ChartAxisKind.DateTimeContinous;

                // These two share the date-time label and the DateTime measure base, but they are
                // drawn on a linear horizontal axis.
                case ChartTemplateKind.TrackingStatus:
                case ChartTemplateKind.SatelliteVisibility:
                    return ChartAxisKind.Linear;

                case ChartTemplateKind.AmbiguityStatistics:
                    return ChartAxisKind.Categorical;

                // Any kind not named above, including Skyplot, SvPositions, ObservationStatistics,
                // Tracking and CycleSlips, gets a linear horizontal axis.
                default:
                    return ChartAxisKind.Linear;

            }
            
        }

        /// <summary>
        /// <C>method</C><B>GetHorizontalAxisLabel</B> returns the horizontal axis label of the requested 
        /// <C>chartTemplateKind</C>.
        /// </summary>
        /// <param name="chartTemplateKind">Defines the chart kind.</param>
        /// <returns>Returns the horizontal axis label of the requested <C>chartTemplateKind</C>.</returns>
        protected static string GetHorizontalAxisLabel(ChartTemplateKind chartTemplateKind)
        {
            switch (chartTemplateKind)
            {
                case ChartTemplateKind.Azimuth:
                case ChartTemplateKind.Elevation:
                case ChartTemplateKind.DilutionOfPrecision:
                case ChartTemplateKind.Residuals:
                case ChartTemplateKind.TrackingStatus:
                case ChartTemplateKind.TrackedSatelliteCount:
                case ChartTemplateKind.SatelliteCount:
                case ChartTemplateKind.SatelliteVisibility:
                    return Components.Gnss.Properties.Resources.Chart_DateTime;

                // These kinds have no horizontal axis label. They return the same empty string as
                // the default branch.
                case ChartTemplateKind.Skyplot:
                case ChartTemplateKind.SvPositions:
                case ChartTemplateKind.ObservationStatistics:
                case ChartTemplateKind.Tracking:
                case ChartTemplateKind.CycleSlips:
                case ChartTemplateKind.AmbiguityStatistics:
                    return string.Empty;

                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// <C>method</C><B>GetHorizontalAxisMeasureBase</B> returns the horizontal axis measure base of the requested 
        /// <C>chartTemplateKind</C>.
        /// </summary>
        /// <param name="chartTemplateKind">Defines the chart kind.</param>
        /// <returns>Returns the horizontal axis measure base of the requested <C>chartTemplateKind</C>.</returns>
        protected static MeasureBase GetHorizontalAxisMeasureBase(ChartTemplateKind chartTemplateKind)
        {
            // Kinds that use the date-time label return a DateTime measure base, and the others
            // return null.
            switch (chartTemplateKind)
            {
                case ChartTemplateKind.Azimuth:
                case ChartTemplateKind.Elevation:
                case ChartTemplateKind.DilutionOfPrecision:
                case ChartTemplateKind.Residuals:
                case ChartTemplateKind.TrackingStatus:
                case ChartTemplateKind.TrackedSatelliteCount:
                case ChartTemplateKind.SatelliteCount:
                case ChartTemplateKind.SatelliteVisibility:
                    // This is the measure type from Alrinor.Sprout.Model.Measures, not
                    // System.DateTime, because System is not imported in this file. Only its type
                    // matters here, so a default instance is created.
                    return new DateTime();

                // Null means these horizontal axes have no measure base. The item then gets no
                // measure base for X.
                case ChartTemplateKind.Skyplot:
                case ChartTemplateKind.SvPositions:
                case ChartTemplateKind.ObservationStatistics:
                case ChartTemplateKind.Tracking:
                case ChartTemplateKind.CycleSlips:
                case ChartTemplateKind.AmbiguityStatistics:
                    return null;

                default:
                    return null;

            }
        }


        /// <summary>
        /// <C>method</C> <B>GetTitle</B> returns the title of the chart defined by 
        /// <C>chartTemplateKind</C>
        /// </summary>
        /// <param name="chartTemplateKind">Defines the chart kind.</param>
        /// <returns>Returns the title of the chart defined by <C>chartTemplateKind</C></returns>
        protected static string GetTitle(ChartTemplateKind chartTemplateKind)
        {
            
            // The title is the enum translation, the same text GroupName falls back to.
            return EnumTranslationProvider.GetTranslation(chartTemplateKind);
        }

        /// <summary>
        /// <C>method</C><B>GetVerticalAxisKind</B> returns the vertical axis kind of the requested 
        /// <C>chartTemplateKind</C>.
        /// </summary>
        /// <param name="chartTemplateKind">Defines the chart kind.</param>
        /// <returns>Returns the vertical axis kind of the requested <C>chartTemplateKind</C>.</returns>
        protected static ChartAxisKind GetVerticalAxisKind(ChartTemplateKind chartTemplateKind)
        {
            // TrackingStatus and SatelliteVisibility list satellites on the vertical axis, so that
            // axis is categorical. Every other kind gets a linear vertical axis.
            if (chartTemplateKind == ChartTemplateKind.TrackingStatus)
                return ChartAxisKind.Categorical;
            if (chartTemplateKind == ChartTemplateKind.SatelliteVisibility)
                return ChartAxisKind.Categorical;

            return ChartAxisKind.Linear;
        }

        /// <summary>
        /// <C>method</C><B>GetVerticalAxisLabel</B> returns the vertical axis label of the requested 
        /// <C>chartTemplateKind</C>.
        /// </summary>
        /// <param name="chartTemplateKind">Defines the chart kind.</param>
        /// <returns>Returns the vertical axis label of the requested <C>chartTemplateKind</C>.</returns>
        protected static string GetVerticalAxisLabel(ChartTemplateKind chartTemplateKind)
        {
            // Kinds without a specific resource label, such as Azimuth, Elevation and Residuals,
            // use the translated kind name as the vertical label.
            switch (chartTemplateKind)
            {
                case ChartTemplateKind.DilutionOfPrecision:
                    return Components.Gnss.Properties.Resources.Grid_Header_DOP;
                case ChartTemplateKind.ObservationStatistics:
                    return Components.Gnss.Properties.Resources.Chart_Observations;
                case ChartTemplateKind.TrackingStatus:
                    return Components.Gnss.Properties.Resources.Chart_SvId_Frequency;
                case ChartTemplateKind.TrackedSatelliteCount:
                case ChartTemplateKind.SatelliteCount:
                    return Components.Gnss.Properties.Resources.Chart_Count;
                case ChartTemplateKind.SatelliteVisibility:
                    return Components.Gnss.Properties.Resources.Chart_SvId;

                default:
                    return EnumTranslationProvider.GetTranslation(chartTemplateKind);
            }
        }

        /// <summary>
        /// <C>method</C><B>GetVerticalAxisMeasureBase</B> returns the vertical axis measure base of the requested 
        /// <C>chartTemplateKind</C>.
        /// </summary>
        /// <param name="chartTemplateKind">Defines the chart kind.</param>
        /// <returns>Returns the vertical axis measure base of the requested <C>chartTemplateKind</C>.</returns>
        protected static MeasureBase GetVerticalAxisMeasureBase(ChartTemplateKind chartTemplateKind)
        {
            // Only Azimuth, Elevation and Residuals have a vertical measure base. Residuals are
            // measured as a Distance, and all other kinds return null.
            if (chartTemplateKind == ChartTemplateKind.Azimuth)
            {
                return new Azimuth();
            }
            if (chartTemplateKind == ChartTemplateKind.Elevation)
            {
                return new Elevation();
            }
            if (chartTemplateKind == ChartTemplateKind.Residuals)
                return new Distance();
            return null;
        }
        #endregion
        #endregion
        #endregion

    }
}
