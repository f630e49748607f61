/*
 * Input contract for a dealer that refers to the channel and companies by id. KnownType lets a
 * DealerEditDto be sent where this type is expected.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    [KnownType(typeof(DealerEditDto))]
    public class DealerAddDto
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int DistributionChannelId { get; set; }

        [DataMember]
        public string Mail { get; set; }

        [DataMember]
        public string Hotline { get; set; }

        /// <summary>
        /// Company ids only; the array may be null or empty.
        /// </summary>
        [DataMember]
        public int[] SoldToCompanies { get; set; }
    }
}
