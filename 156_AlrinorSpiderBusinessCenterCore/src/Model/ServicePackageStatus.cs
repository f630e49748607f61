namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Defines the different filtering modes for queries which deal with service packages.
    /// </summary>
    public enum ServicePackageStatus
    {
        /// <summary>
        /// These values are query filter modes, not a stored state. The implicit values after 1 are
        /// 2, 3 and 4.
        /// </summary>
        ActiveAndPublished = 1,
        Active,
        Pending,
        All
    }
}
