/*
 * Data contract for a dealer. It holds the name, contact strings, its distribution channel, the
 * companies it sold to, and member and subscription counts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Dealer
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public DistributionChannel DistributionChannel { get; set; }

        /// <summary>
        /// Full nested Company objects, unlike DealerAddDto, which sends only company ids.
        /// </summary>
        [DataMember]
        public IList<Company> SoldToCompanies { get; set; }

        [DataMember]
        public string Mail { get; set; }

        [DataMember]
        public string Hotline { get; set; }

        [DataMember]
        public int MembersCount { get; set; }

        [DataMember]
        public int SubscriptionsCount { get; set; }

    }
}
