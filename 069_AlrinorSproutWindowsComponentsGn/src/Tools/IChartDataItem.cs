namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public interface IChartDataItem
    {
        /// <summary>
        ///     Color for display
        /// </summary>
        System.Windows.Media.Color Color { get; set; }


        /// <summary>
        ///     Resource key of image for representation of data item.
        /// </summary>
        string ImageKey { get; set; }


        /// <summary>
        ///     Indicates whether data item is selected in chart legend grid
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        ///     Label of the data item
        /// </summary>
        string Label { get; set; }

        /// <summary>
        ///     Custom named object to store informative contents
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        ///     Tooltip of the data item
        /// </summary>
        string ToolTip { get; set; }
    }
}
