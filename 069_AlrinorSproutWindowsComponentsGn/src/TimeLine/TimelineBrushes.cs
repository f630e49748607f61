using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Represents the frozen <see cref="Brush"/>es used within a timeline
    /// </summary>
    public abstract class TimelineBrushes
    {
        /// <summary>
        /// Gets the brush for the interval borders
        /// </summary>
        public static readonly Brush IntervalBorderBrush = CreateSolidColorBrush(TimelineColors.IntervalBorderColor);

        /// <summary>
        /// Gets the brush for the rover
        /// </summary>
        public static readonly Brush RoverBrush = CreateSolidColorBrush(TimelineColors.RoverBackgroundColor);

        /// <summary>
        /// Gets the brush for the automatic processing type
        /// </summary>
        public static readonly Brush AutoProcessingBrush = CreateSolidColorBrush(TimelineColors.AutoProcessingBackgroundColor);

        /// <summary>
        /// Gets the brush for the reference
        /// </summary>
        public static readonly Brush ReferenceBrush = CreateSolidColorBrush(TimelineColors.ReferenceBackgroundColor);

        /// <summary>
        /// Gets the brush for SPP
        /// </summary>
        public static readonly Brush SPPBrush = CreateSolidColorBrush(TimelineColors.SPPBackgroundColor);

        /// <summary>
        /// Gets the brush for the availabe intervall raw data
        /// </summary>
        public static readonly Brush RawDataAvailableIntervalBrush = CreateSolidColorBrush(TimelineColors.DefaultIntervalColor);

        /// <summary>
        /// Gets the brush for unavailabe intervall raw data
        /// </summary>
        public static readonly Brush NoRawDataAvailableIntervalBrush = CreateSolidColorBrush(TimelineColors.NoDataBackgroundColor);

        /// <summary>
        /// Gets the brush for the exclusion windows
        /// </summary>
        public static readonly Brush ExclusionWindowBrush = CreateSolidColorBrush(TimelineColors.ExclusionWindowColor);

        /// <summary>
        /// Gets the brush for cycle slips
        /// </summary>
        public static readonly Brush CycleSlipBrush = CreateSolidColorBrush(TimelineColors.CycleSlipColor);

        /// <summary>
        /// All brushes are built once in static fields and are shared by every timeline, so each
        /// one must be frozen.
        /// </summary>
        internal static Brush CreateSolidColorBrush(Color color)
        {
            var result = new SolidColorBrush(color);
            // Freezing makes the brush read-only, so it can be shared across threads and cannot be
            // changed by one user of it. Setting a property on it later will throw.
            result.Freeze();
            return result;
        }
    }
}
