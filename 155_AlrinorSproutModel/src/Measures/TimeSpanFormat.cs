namespace Alrinor.Sprout.Model.Measures
{
    /// =================================== DOCUMENT ===================================
    /// <summary>
    /// Time format representation
    /// </summary>
    public enum TimeSpanFormat
    {
        /// <summary>
        /// Specify milliseconds as the unit of time
        /// </summary>
        msec,

        /// <summary>
        /// Specify seconds as the unit of time
        /// </summary>
        sec,

        /// <summary>
        /// Specify minutes as the unit of time
        /// </summary>
        min,

        /// <summary>
        /// Specify hours as the unit of time
        /// </summary>
        hours,

        /// <summary>
        /// Specify days as the unit of time
        /// </summary>
        days
    }
}
