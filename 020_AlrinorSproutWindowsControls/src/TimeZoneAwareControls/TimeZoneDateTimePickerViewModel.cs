namespace Alrinor.Sprout.Windows.Controls.TimeZoneAwareControls
{
    using NLog;

    /// <summary>
    /// This class provides data to the view associated with the 
    /// TimeZoneDateTimePicker.
    /// </summary>
    public class TimeZoneDateTimePickerViewModel : TimeZoneAwareBaseControlViewModel
    {
    }
}
