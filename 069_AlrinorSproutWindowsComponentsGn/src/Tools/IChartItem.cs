using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial interface IChartItem
    {

        /// <summary>
        /// Links the item to its template, whose Kind and GroupName classify the chart.
        /// </summary>
        Alrinor.Sprout.Windows.Components.Gnss.Tools.IChartTemplate ChartTemplate { get; set; }

        /// <summary>
        /// Gets or sets the description of the chart item
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ChartAxisKind"/> of the horizontal axis.
        /// </summary>
        ChartAxisKind HorizontalAxis { get; set; }

        /// <summary>
        ///     Resource key of image for representational purposes.
        /// </summary>
        string ImageKey { get; set; }

        /// <summary>
        /// Kept apart from IsEnabled, which controls visibility and data requests; this flag has
        /// its own meaning for the chart item.
        /// </summary>
        bool IsActiveItem { get; set; }

        /// <summary>
        /// Gets or sets the enabled state of the chart item
        /// </summary>
        /// <value>
        /// A value of <see langword="true"/> indicates that the chart item shall be 
        /// displayed in the UI and data shall be calculated during data request.
        /// A value of <see langword="false"/> indicates that the this chart does not 
        /// need to be considered for data request and shall not be selectable in any UI.
        /// </value>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the title of the chart.
        /// </summary>
        /// <value>
        /// The title of the chart.
        /// </value>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="T:ChartAxisKind"/> of the vertical axis.
        /// </summary>
        ChartAxisKind VerticalAxis { get; set; }

        /// <summary>
        /// Gets or sets the measure domain of the x-axis which can be attached to the data item.
        /// The measure (such as Angle or Time) defines the unit with which the data items
        /// shall be displayed. 
        /// If <see langword="null"/> is assigned to this property the parent not shall determine 
        /// the measure based on <see langword="XUnit"/>. 
        /// Hence user independent text or column label will be presented. 
        /// User unit does not influence the numeric parts of those labels anymore.
        /// </summary>
        string XLabel { get; set; }

        /// <summary>
        /// Gets or sets the measure domain (name, unit, precision) for the x axis.
        /// The measure (such as Angle or Time) defines the unit with which the data items
        /// shall be displayed. 
        /// If <see langword="null"/> is assigned to this property the parent not shall determine 
        /// the measure based on <see langword="VerticalAxis"/>. 
        /// Hence user independent text or column label will be presented. 
        /// User unit does not influence the numeric parts of those labels anymore.
        /// </summary>
        MeasureBase XMeasureBase { get; set; }

        /// <summary>
        /// Unit text for the x axis, paired with XLabel and XMeasureBase.
        /// </summary>
        string XUnit { get; set; }

        /// <summary>
        /// Gets or sets the measure domain of the Y axis which can be attached to the data item.
        /// The measure (such as Angle or Time) defines the unit with which the data items
        /// shall be displayed. 
        /// If <see langword="null"/> is assigned to this property the parent not shall determine 
        /// the measure based on <see langword="XUnit"/>. 
        /// Hence user independent text or column label will be presented. 
        /// User unit does not influence the numeric parts of those labels anymore.
        /// </summary>
        string YLabel { get; set; }

        /// <summary>
        /// Gets or sets the measure domain (name, unit, precision) for the y axis.
        /// The measure (such as Angle or Time) defines the unit with which the data items
        /// shall be displayed. 
        /// If <see langword="null"/> is assigned to this property the parent not shall determine 
        /// the measure based on <see langword="YUnit"/>. 
        /// Hence user independent text or column label will be presented. 
        /// User unit does not influence the numeric parts of those labels anymore.
        /// </summary>
        MeasureBase YMeasureBase { get; set; }

        ///     Gets or sets the measure domain (name, unit, precision) for the secondary y axis.
        ///     The measure (such as Angle or Time) defines the unit with which the data items
        ///     shall be displayed.
        ///     If <see langword="null"/> is assigned to this property the parent not shall determine
        ///     the measure based on <see langword="YSecondaryUnit"/>.
        ///     Hence user independent text or column label will be presented.
        ///     User unit does not influence the numeric parts of those labels anymore.
        MeasureBase YSecondaryMeasureBase { get; set; }

        /// <summary>
        /// Unit text for the secondary y axis, paired with YSecondaryMeasureBase.
        /// </summary>
        string YSecondaryUnit { get; set; }
        /// <summary>
        /// Unit text for the primary y axis, paired with YLabel and YMeasureBase.
        /// </summary>
        string YUnit { get; set; }

        /// <summary>
        /// Reports the numeric range of the horizontal axis through out parameters, so every
        /// implementation must assign both values.
        /// </summary>
        void GetLinearHorizontalAxisRange(out double minValue, out double maxValue);
        /// <summary>
        /// Reports the vertical axis range through out parameters; both must be assigned before
        /// returning.
        /// </summary>
        void GetLinearVerticalAxisRange(out double minValue, out double maxValue);

    }
}
