/*
 * A serializable snapshot of Xpos license state: available and used site counts, plus Available,
 * Enabled and HasApi flags for rinex, computation, transformation, virtual rinex and QC
 * integration. It holds no logic, so every value is whatever the code that fills it sets.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Models.Xpos
{
    [DataContract]
    public sealed class XposLicenseStatus
    {
        /// <summary>
        /// Nothing here ties this count to UsedSitesSnapshot.
        /// </summary>
        [DataMember]
        public int AvailableSitesCount { get; set; }

        [DataMember]
        public int UsedSitesSnapshot { get; set; }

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
        public bool IsTransformationEnabled { get; set; }

        [DataMember]
        public bool IsTransformationAvailable { get; set; }

        [DataMember]
        public bool HasTransformationApi { get; set; }

        [DataMember]
        public bool IsVirtualRinexEnabled { get; set; }

        [DataMember]
        public bool IsVirtualRinexAvailable { get; set; }

        [DataMember]
        public bool HasVirtualRinexApi { get; set; }

        [DataMember]
        public bool IsQCIntegrationEnabled { get; set; }

        [DataMember]
        public bool IsQCIntegrationAvailable { get; set; }

        [DataMember]
        public bool HasQCIntegrationApi { get; set; }
    }
}
