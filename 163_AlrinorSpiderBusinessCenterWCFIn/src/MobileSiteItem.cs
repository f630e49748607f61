/*
 * Pairs a site's info with its image so that both travel as one serialized item. Either reference
 * may be null.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class MobileSiteItem
    {
        [DataMember]
		public MobileSiteInfo Info { get; set; }

        [DataMember]
        public MobileSiteImage Image { get; set; }
    }
}
