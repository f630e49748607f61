/*
 * Mobile site data with a nullable Id, a URL, a label and an image. The
 * LabelAlreadyExistsException constant is plain text and is not serialized.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class MobileSiteModel
    {
		public const string LabelAlreadyExistsException = "LabelAlreadyExistsException";

		[DataMember]
		public int? Id { get; set; }

		[DataMember]
		public string Url { get; set; }

		[DataMember]
		public string Label { get; set; }

		[DataMember]
		public MobileSiteImage Image { get; set; }
	}
}
