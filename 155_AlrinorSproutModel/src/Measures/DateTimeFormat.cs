namespace Alrinor.Sprout.Model.Measures
{
    /// =================================== DOCUMENT ===================================
    /// <summary>
    /// How date and time is represented locally; i.e., time only, date only or both.
    /// </summary>
    public enum DateTimeFormat
    {
        /// <summary>
        /// Compounded datum and time specified.
        /// </summary>
        dateAndTime,

        /// <summary>
        /// Only datum specified.
        /// </summary>
        dateOnly,

        /// <summary>
        /// Only time specified.
        /// </summary>
        timeOnly
    }
}
