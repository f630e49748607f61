namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    /// <summary>
    /// Compact group row for index lists; it carries display names and a member count instead of
    /// member lists.
    /// </summary>
    public sealed class UserGroupMiniDto : UserGroupDtoBase
    {
        /// <summary>
        /// Gets or sets the name of the distribution channel.
        /// </summary>
        public string DistributionChannelName { get; set; }

        /// <summary>
        /// Gets or sets the name of the dealer.
        /// </summary>
        public string DealerName { get; set; }

        /// <summary>
        /// This property is used for All groups created by default.
        /// </summary>
        public bool IsAll { get; set; }

        /// <summary>
        /// members count for user group index
        /// </summary>
        public int MembersCount { get; set; }
    }
}
