using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Defines the GNSS post processing colors and exposes them as properties for usage within XAML.
    /// </summary>
    public static class GNSSProcessingToolColors
    {
        /// <summary>
        /// Gets the automatic processing color.
        /// </summary>
        public static Color AutoProcessing
        {
            // Each property forwards to TimelineColors, so XAML bindings and code-built brushes
            // use the same colour values.
            get { return TimelineColors.AutoProcessingBackgroundColor; }
        }

        /// <summary>
        /// Gets the initial automatic processing color (same as <see cref="Rover"/>)
        /// </summary>
        public static Color InitAutomatic
        {
            // This is deliberately the rover colour and not a separate one. Changing
            // RoverBackgroundColor also changes this colour.
            get { return TimelineColors.RoverBackgroundColor; }
        }

        /// <summary>
        /// Gets reference color.
        /// </summary>
        public static Color Reference
        {
            get { return TimelineColors.ReferenceBackgroundColor; }
        }

        /// <summary>
        /// Gets SPP color.
        /// </summary>
        public static Color SPP
        {
            // This forwards to SPPBackgroundColor, which currently holds the same RGB value as
            // AutoProcessing.
            get { return TimelineColors.SPPBackgroundColor; }
        }
    }
}
