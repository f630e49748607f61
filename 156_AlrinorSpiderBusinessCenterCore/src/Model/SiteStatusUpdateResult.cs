namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// What was the result of a Sensor status update.
    /// </summary>
    public enum SiteStatusUpdateResult
    {
        /// <summary>
        /// All validation was OK.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Site for the given last known IP address was not found.
        /// </summary>
        SiteNotFound,

        /// <summary>
        /// The IP addess string is probably malformed or unusable.
        /// </summary>
        InvalidRequest
    }
}
