namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Describe if a Service Package is public or not
    /// </summary>
    public enum PublishingStatus
    {
        /// <summary>
        /// Invisible to users
        /// </summary>
        InActive,

        /// <summary>
        /// Visible to users
        /// </summary>
        Active
    }
}
