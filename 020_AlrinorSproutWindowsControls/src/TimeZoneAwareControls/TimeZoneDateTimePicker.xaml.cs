namespace Alrinor.Sprout.Windows.Controls.TimeZoneAwareControls
{
    /// <summary>
    /// A time zone aware date and time picker.
    /// </summary>
    public class TimeZoneDateTimePicker : TimeZoneAwareBaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeZoneDateTimePicker" /> class.
        /// </summary>
        public TimeZoneDateTimePicker()
        {
        }
    }
}
