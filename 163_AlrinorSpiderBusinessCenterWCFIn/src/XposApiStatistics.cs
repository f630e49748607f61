/*
 * A serializable usage record for one client application: its name and version, an S3 redirect
 * flag and per-kind request counts.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class XposApiStatistics
    {
        [DataMember]
        public string ClientApplicationName { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public bool S3RedirectSupported { get; set; }

        /// <summary>
        /// The counts are plain ints with no reset or increment logic here.
        /// </summary>
        [DataMember]
        public int RinexRequestsCount { get; set; }

        [DataMember]
        public int VRinexRequestsCount { get; set; }

        [DataMember]
        public int CoordinateComputationsCount { get; set; }

        [DataMember]
        public int CoordinateTransformationsCount { get; set; }

        [DataMember]
        public string LastApiVersionUsed { get; set; }
    }
}
