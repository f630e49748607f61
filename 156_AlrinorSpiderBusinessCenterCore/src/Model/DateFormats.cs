namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Defines common date format constants.
    /// </summary>
    public static class DateFormats
    {
        /// <summary>
        /// The 24 hr format hh:mm
        /// </summary>
        public const string Time24HrFormat = "HH:mm";

        /// <summary>
        /// The date format YYYY-MM-DD
        /// </summary>
        public const string Date = "yyyy-MM-dd";

        /// <summary>
        /// The date time format YYYY-MM-DD HH:mm
        /// </summary>
        public const string DateTimeHoursMinutes = "yyyy-MM-dd " + Time24HrFormat;

        /// <summary>
        /// The date time format YYYY-MM-DD, HH:mm
        /// </summary>
        public const string DateTimeHoursMinutesCustom = "yyyy-MM-dd, " + Time24HrFormat;

        /// <summary>
        /// The date time format YYYY-MM-DD HH:mm:ss
        /// </summary>
        public const string DateTime = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// The time format hh:mm:ss
        /// </summary>
        public const string TimeHoursMinutesSec = "HH:mm:ss";
    }
}
