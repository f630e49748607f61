/*
 * Returns the check state of five feature options after an update. Each flag is nullable, so a
 * member can be null as well as true or false.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class UpdateXposFeaturesResult
    {
        [DataMember]
        public bool? ComputationChecked { get; set; }

        [DataMember]
        public bool? RinexChecked { get; set; }

        [DataMember]
        public bool? TransformationChecked { get; set; }

        [DataMember]
        public bool? VirtualRinexChecked { get; set; }

        [DataMember]
        public bool? EnableQCIntegrationChecked { get; set; }
    }
}
