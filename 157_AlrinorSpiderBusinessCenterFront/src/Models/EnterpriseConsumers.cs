/*
 * Holds the subscription, user and package ids, the consumer list, the limits and the owner
 * company. MaxSimultaneousConsumerConnections can be left null, while MaxSupportedConsumers
 * cannot.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The consumers page of one owner's enterprise subscription.
	/// </summary>
	public sealed class EnterpriseConsumers
	{
		public string SubscriptionId { get; set; }

		public int UserId { get; set; }

		public int PackageId { get; set; }

		public List<ConsumerViewModel> Consumers { get; set; }

		public bool IsConsumptionDataAvailable { get; set; }

		public int MaxSupportedConsumers { get; set; }

		public int? MaxSimultaneousConsumerConnections { get; set; }

		public string OwnerCompany { get; set; }
	}
}
