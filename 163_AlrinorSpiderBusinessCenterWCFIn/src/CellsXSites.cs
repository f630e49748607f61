/*
 * Links one site to one cell, holding each side both as an int id and as the full object.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class CellsXSites
    {
        [DataMember]
        public int SiteId { get; set; }

        [DataMember]
        public Site Site { get; set; }

        [DataMember]
        public int CellId { get; set; }

        [DataMember]
        public Cell Cell { get; set; }
    }
}
