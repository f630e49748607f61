/*
 * Extends the dealer add contract with the dealer's Id.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class DealerEditDto : DealerAddDto
    {
        [DataMember]
        public int Id { get; set; }
    }
}
