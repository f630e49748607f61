using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Represents the result of an EnterpriseConsumers (and related) service methods.
    /// </summary>
    public sealed class EnterpriseConsumersResult
    {
        /// <summary>
        /// The resulting list of consumers.
        /// </summary>
        public IList<EnterpriseConsumer> Consumers { get; set; }

        /// <summary>
        /// Maximum supported consumers by the subscription.
        /// Zero if there is no limit defined on consumers for the subscription.
        /// Applies only when retrieving the list of EnterpriseConsumers along with the subscription (by fetching the EnterpriseConsumers with the subscription).
        /// </summary>
        public int MaxSupportedConsumers { get; set; }

        /// <summary>
        /// Name of the company of the user who is logged on and the company to which the consumers are entitled to.
        /// Applies only when fetching the consumers along with the subscription (by fetching the EnterpriseConsumers with the subscription).
        /// </summary>
        public string OwnerCompany { get; set; }

        /// <summary>
        /// Maximum allowed connections (rover with the consumer credentials logged on concurrently to SBC) for the whole enterprise.
        /// Applies only when fetching the consumers along with the subscription (by fetching the EnterpriseConsumers with the subscription).
        /// </summary>
        public int? MaxSimultaneousConsumerConnections { get; set; }
    }
}
