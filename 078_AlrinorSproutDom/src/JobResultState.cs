namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// State of a job result.
    /// </summary>
    public enum JobResultState
    {
        /// <summary>
        /// Zero is Unknown, so an unset state never reads as Completed.
        /// </summary>
        Unknown = 0,
        Pending = 1,
        Completed = 2,
        Failed = 3,
        Unavailable = 4
    }
}
