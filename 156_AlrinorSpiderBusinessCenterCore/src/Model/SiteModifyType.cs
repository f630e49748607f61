namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// The action carried out on a site.
    /// </summary>
    public enum SiteModifyType
    {
        /// <summary>
        /// Site was permanently removed from configuration.
        /// </summary>
        Deleted = 0,

        /// <summary>
        /// Site was added or modified.
        /// </summary>
        AddedOrModified = 1
    }
}
