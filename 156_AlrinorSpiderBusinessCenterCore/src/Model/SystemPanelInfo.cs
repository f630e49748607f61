/*
 * Groups the data shown on a system panel: live site status, subscription status, license
 * information and external connection status.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	public sealed class SystemPanelInfo
    {
        public LiveViewSiteStatusInfo LiveViewDetails { get; set; }
        public SystemPanelSubscriptionInfo SubscriptionsStatus { get; set; }
        public ClmInfoVM ClmInfo { get; set; }
        public ExternalSourceConnStatus ExternalConnectionStatus { get; set; }
    }
    public sealed class SystemPanelSubscriptionInfo
    {
        /// <summary>
        /// Nullable, so an unknown count stays distinct from zero.
        /// </summary>
        public int? InconsistentCount { get; set; }
        public SubscriptionRegionsStatusType RegionStatus { get; set; }
        public int RegionCount { get; set; }
    }

}
