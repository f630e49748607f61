/*
 * Gathers what the subscriptions page needs: the user's subscriptions and user record, whether
 * renewal is allowed, the id of a just-subscribed package and a region geography map, all set by
 * the constructor.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
    using System.Linq;
    using System.Collections.Generic;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public class ShowSubscriptionsViewModel
    {
		public List<Frontend.Models.SubscriptionViewUserModel> Subscriptions
		{
			get; set;
		}

		public WcfUser User
		{ 
			get; set;
		}

		public bool CanRenewSubscriptions
		{
			get; set;
		}

		public int NewlySubscribedPackageId
		{
			get; set;
		}

		public IDictionary<int, string> RegionGeography
		{
			get; set;
		}

		/// <summary>
		/// Rebuilt on every read by keying each subscription's InstallationQuotaHistory by its
		/// SubscriptionId; ToDictionary throws if Subscriptions is null or two subscriptions share
		/// an id.
		/// </summary>
		public IDictionary<string, IDictionary<int, List<InstallationQuotaHistoryDto>>> ConsumptionDetails => 
			Subscriptions.ToDictionary(x => x.SubscriptionId, y => y.InstallationQuotaHistory);

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowSubscriptionsViewModel"/> class.
        /// </summary>
		/// <param name="subscriptions">Subscriptions.</param>
		/// <param name="user">User.</param>
		/// <param name="canRenewSubscriptions">Can renew subscriptions.</param>
		/// <param name="newPackageId">The Id of the newly subscriped package.</param>
        public ShowSubscriptionsViewModel(List<Frontend.Models.SubscriptionViewUserModel> subscriptions, WcfUser user, bool canRenewSubscriptions, int newPackageId, IDictionary<int, string> regionGeography)
        {
            // Stores the arguments as given, with no copying or null checks; newPackageId lands in
            // NewlySubscribedPackageId.
            this.Subscriptions = subscriptions;
            this.User = user;
            this.CanRenewSubscriptions = canRenewSubscriptions;
			this.NewlySubscribedPackageId = newPackageId;
			this.RegionGeography = regionGeography;
        }
    }
}
