namespace Alrinor.Sprout.Dom.Data
{
    using System;

    /// <summary>
    /// Defines an object whose data can be filtered by date and time.
    /// </summary>
    public interface IDateTimeFilterable : IDataFilterable
    {
        /// <summary>
        /// Gets the end of the date time range.
        /// </summary>
        DateTime EndDateTime { get; }

        /// <summary>
        /// Gets the start of the date time range.
        /// </summary>
        DateTime StartDateTime { get; }
    }
}
