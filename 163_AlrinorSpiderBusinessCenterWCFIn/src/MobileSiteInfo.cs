/*
 * Descriptive fields of one mobile site: label, URL, numeric id and a SortId that is a byte, so it
 * ranges from 0 to 255.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class MobileSiteInfo
    {
		[DataMember]
		public string Label { get; set; }

		[DataMember]
		public string Url { get; set; }

		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public byte SortId { get; set; }
    }
}
