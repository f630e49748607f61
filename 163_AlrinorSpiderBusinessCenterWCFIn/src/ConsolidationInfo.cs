/*
 * Request data contract that carries the order ids a consolidation call should process.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ConsolidationInfo
    {
        [DataMember]
        public int[] OrderIdsToConsolidate { get; set; }
    }
}
