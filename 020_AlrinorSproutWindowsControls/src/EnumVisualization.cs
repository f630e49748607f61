namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows.Media;

    /// <summary>
    ///     Offers visualization definitions for enum types to use in <see cref="EnumVisualizationControl" />.
    /// </summary>
    public class EnumVisualization
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the image source.
        /// </summary>
        public ImageSource Image { get; set; }

        /// <summary>
        ///     Gets or sets the opacity.
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>
        ///     Gets or sets the tooltip.
        /// </summary>
        public string TooltipText { get; set; }

        /// <summary>
        ///     Gets or sets the value.
        /// </summary>
        public object Value { get; set; }

        #endregion
    }
}
