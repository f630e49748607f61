/*
 * Raw image bytes together with the content type that describes them.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class MobileSiteImage
    {
		[DataMember]
		public byte[] Data { get; set; }

		[DataMember]
		public string ContentType { get; set; }
    }
}
