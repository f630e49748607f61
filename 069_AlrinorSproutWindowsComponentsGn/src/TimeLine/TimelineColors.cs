using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Provides a number of static colors to be used within a timeline style
    /// </summary>
    public abstract class TimelineColors
    {
        /// <summary>
        /// Gets the color for the automatic processing type
        /// </summary>
        public static readonly Color AutoProcessingBackgroundColor = Color.FromRgb(193, 103, 0);

        /// <summary>
        /// Gets the default beidou constelllation background color
        /// </summary>
        public static readonly Color BeidouBackroungColor = Color.FromRgb(92, 92, 92);

        /// <summary>
        /// Gets the default beidou constelllation line color
        /// </summary>
        public static readonly Color BeidouLineColor = Color.FromRgb(235, 235, 235);

        /// <summary>
        /// Gets the color for the cycle slip indicators
        /// </summary>
        public static readonly Color CycleSlipColor = Colors.White;

        /// <summary>
        /// Gets the default interval color
        /// </summary>
        public static readonly Color DefaultIntervalColor = Color.FromRgb(224, 224, 224);

        /// <summary>
        /// Gets the default constelllation background color
        /// </summary>
        public static readonly Color DefaultSatelliteBackgroundColor = Color.FromRgb(51, 51, 51);

        /// <summary>
        /// Gets the default constelllation line color
        /// </summary>
        public static readonly Color DefaultSatelliteLineColor = Color.FromRgb(235, 235, 235);

        /// <summary>
        /// Gets the color for exclusion windows
        /// </summary>
        public static readonly Color ExclusionWindowColor = Color.FromRgb(193, 103, 0);

        /// <summary>
        /// Gets the galileo constelllation background color
        /// </summary>
        public static readonly Color GalileoBackgroundColor = Color.FromRgb(0, 0, 170);

        /// <summary>
        /// Gets the galileo constelllation line color
        /// </summary>
        public static readonly Color GalileoLineColor = Color.FromRgb(235, 235, 235);

        /// <summary>
        /// Gets the glonass constelllation background color
        /// </summary>
        public static readonly Color GlonassBackgroundColor = Color.FromRgb(170, 0, 0);

        /// <summary>
        /// Gets the glonass constelllation line color
        /// </summary>
        public static readonly Color GlonassLineColor = Color.FromRgb(235, 235, 235);

        /// <summary>
        /// Gets the gps constelllation background color
        /// </summary>
        public static readonly Color GPSBackgroundColor = Color.FromRgb(0, 170, 0);
        /// <summary>
        /// Gets the gps constelllation line color
        /// </summary>
        public static readonly Color GPSLineColor = Color.FromRgb(0, 0, 0);
        /// <summary>
        /// Gets the color for the interval border lines
        /// </summary>
        public static readonly Color IntervalBorderColor = Colors.White;
        /// <summary>
        /// Gets the qzss constelllation background color
        /// </summary>
        public static readonly Color QZSSBackgroundColor = Color.FromRgb(113, 0, 113);
        /// <summary>
        /// Gets the qzss constelllation line color
        /// </summary>
        public static readonly Color QZSSLineColor = Color.FromRgb(235, 235, 235);
        /// <summary>
        /// Gets the color for the reference type
        /// </summary>
        public static readonly Color ReferenceBackgroundColor = Color.FromRgb(0, 170, 170);
        /// <summary>
        /// Gets the color for the rover type
        /// </summary>
        public static readonly Color RoverBackgroundColor = Color.FromRgb(171, 171, 0);
        /// <summary>
        /// Gets the sbas constelllation background color
        /// </summary>
        public static readonly Color SBASBackgroundColor = Color.FromRgb(200, 128, 32);
        /// <summary>
        /// Gets the sbas constelllation line color
        /// </summary>
        public static readonly Color SBASLineColor = Color.FromRgb(235, 235, 235);
        /// <summary>
        /// Gets the color for the spp type
        /// </summary>
        public static readonly Color SPPBackgroundColor = Color.FromRgb(193, 103, 0);

        /// <summary>
        /// Gets the background color for intervals without data
        /// </summary>
        public static readonly Color NoDataBackgroundColor = Color.FromRgb(255, 255, 255);
    }
}
