using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Xpos {

     /// <summary>
    /// Client infos for Api Token requests
    /// </summary>
    [DataContract]
    public class XposClientInfo {
        /// <summary>
        /// Id of the client application
        /// </summary>
        [DataMember]
        public int ClientApplicationId { get; set; }

        /// <summary>
        /// Api Access token
        /// </summary>
        [DataMember]
        public string ApiToken { get; set; }

        /// <summary>
        /// Meta infos for this client
        /// </summary>
        [DataMember]
        public IDictionary<string, string> MetaData { get; set; }
    }

    /// <summary>
    /// These are per-user usage counters for the Xpos services, one for each kind of request.
    /// </summary>
    [DataContract]
    public class XposUserDetails {
        /// <summary>
        /// Number of coordinate calculations.
        /// </summary>
        [DataMember]
        public int NumberOfCoordinateComputations { get; set; }

        /// <summary>
        /// Number of rinex data requests.
        /// </summary>
        [DataMember]
        public int NumberOfRinexDataRequests { get; set; }

        /// <summary>
        /// Number of coordinates transformations.
        /// </summary>
        [DataMember]
        public int NumberOfCoordinateTransformations { get; set; }

        /// <summary>
        /// Number of virtual base rinex data requests.
        /// </summary>
        [DataMember]
        public int NumberOfVirtualRinexRequests { get; set; }
    }

}
