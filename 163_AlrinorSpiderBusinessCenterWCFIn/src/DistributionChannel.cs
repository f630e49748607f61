/*
 * Data contract for a distribution channel. It holds contact details, its company, member and
 * subscription counts, and the ids of linked service packages.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{

    [DataContract]
    public class DistributionChannel
    {
        /// <summary>
        /// A compile-time constant that is not serialized; nothing in this type relates it to Id.
        /// </summary>
        public const int Direct = 0;
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Mail { get; set; }

        [DataMember]
        public string Hotline { get; set; }

        [DataMember]
        public Company Company { get; set; }
       
        [DataMember]
        public int MembersCount { get; set; }

        [DataMember]
        public int SubscriptionsCount { get; set; }

        /// <summary>
        /// Only the ids are carried, not full service package objects.
        /// </summary>
        [DataMember]
        public IList<int> ServicePackageIds { get; set; }
    }
}
