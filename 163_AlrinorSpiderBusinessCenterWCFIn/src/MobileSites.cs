/*
 * A list of site items plus a TotalCount that is set separately from the length of the list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class MobileSites
    {
		[DataMember]
		public IList<MobileSiteItem> Sites { get; set; }

		[DataMember]
		public int TotalCount { get; set; }
    }
}
