using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Consumers of one owner, with the limits that apply to them.
    /// </summary>
    [DataContract]
    public class EnterpriseConsumersResult
    {
        [DataMember]
        public IList<EnterpriseConsumer> Consumers { get; set; }

        // number of allowed consumers in SAP by means of MaxPricedConsumersAllowed,
        // available only if there is only one subscription with a particular SAP external reference
        [DataMember]
        public int MaxSupportedConsumers { get; set; }

        /// <summary>
        /// The owner's company name, separate from the company string on each consumer.
        /// </summary>
        [DataMember]
        public string OwnerCompany { get; set; }

        // number of allowed consumers in fission by means of MaxSimultaneousConsumerConnection
        // available only if there is only one subscription
        [DataMember]
        public int? MaxSimultaneousConsumerConnections { get; set; }
    }
}
