/*
 * Data contract of flags about consuming sites. It has an overall OK flag and a count of available
 * sites. Each of five features (Rinex, computation, transformation, virtual Rinex and QC
 * integration) has three flags: available, enabled and has-API.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ConsumeSitesResult
    {
        /// <summary>
        /// Every bool here is false by default whenever it is not set.
        /// </summary>
        [DataMember]
        public bool IsOk { get; set; }

        /// <summary>
        /// A plain int count; nothing in this type ties it to the feature flags.
        /// </summary>
        [DataMember]
        public int AvailableSitesCount { get; set; }

        [DataMember]
        public bool IsRinexAvailable { get; set; }

        [DataMember]
        public bool IsComputationAvailable { get; set; }

        [DataMember]
        public bool IsRinexEnabled { get; set; }

        [DataMember]
        public bool IsComputationEnabled { get; set; }

        [DataMember]
        public bool HasComputationApi { get; set; }

        [DataMember]
        public bool HasRinexApi { get; set; }

        [DataMember]
        public bool IsTransformationAvailable { get; set; }

        [DataMember]
        public bool IsTransformationEnabled { get; set; }

        [DataMember]
        public bool HasTransformationApi { get; set; }

        [DataMember]
        public bool IsVirtualRinexAvailable { get; set; }

        [DataMember]
        public bool IsVirtualRinexEnabled { get; set; }

        [DataMember]
        public bool HasVirtualRinexApi { get; set; }

        [DataMember]
        public bool IsQCIntegrationAvailable { get; set; }

        [DataMember]
        public bool IsQCIntegrationEnabled { get; set; }

        [DataMember]
        public bool HasQCIntegrationApi { get; set; }
    }
}
