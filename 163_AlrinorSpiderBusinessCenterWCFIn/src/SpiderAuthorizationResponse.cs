/*
 * Answers an authorization request with a result code, user and credential details, connection
 * limits, which logs to keep, a disconnect time and an optional smart rover section.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SpiderAuthorizationResponse
    {
        /// <summary>
        /// DataContractSerializer skips constructors, so this callback runs before members are read
        /// and sets UserDetail to empty. A message lacking UserDetail therefore yields an empty
        /// string, not null, while one that carries the field overwrites this default.
        /// </summary>
        [OnDeserializing]
        private void SetDefaultUserDetail(StreamingContext c) { UserDetail = string.Empty; }

        /// <summary>
        /// Result and ServerStatus both cross the wire as ints and are cast back without checks, so
        /// a code this side does not name still round-trips.
        /// </summary>
        [DataMember]
        public int ResultNumeric { get { return (int)Result; } set { Result = (SBCAuthorizationResultCode)value; } }

        [IgnoreDataMember]
        public SBCAuthorizationResultCode Result { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int MaxConcurrentConnectionsCount { get; set; }

        [DataMember]
        public string UserRealName { get; set; }

        [DataMember]
        public string CredentialUserName { get; set; }

        [DataMember]
        public string UserCompanyName { get; set; }

        [DataMember]
        public string UserDetail { get; set; }

        [DataMember]
        public bool GeneralConnectionLogEnabled { get; set; }

        [DataMember]
        public bool DetailedConnectionLogEnabled { get; set; }

        [DataMember]
        public bool NmeaLogEnabled { get; set; }

        [DataMember]
        public int DisconnectTime { get; set; }

        [DataMember]
        public string SubscriptionId { get; set; }

        [DataMember]
        public int MaxSimultaneousConsumerConnections { get; set; }

        [DataMember]
        public bool FtpPushForDetailedConnectionLogs { get; set; }

        [DataMember]
        public SBCAuthorizationSmartRoverResponseDto SmartRoverResponse { get; set; }

        [DataMember]
        public int ServerStatusNumeric { get { return (int)ServerStatus; } set { ServerStatus = (ServerStatusCode)value; } }

        [IgnoreDataMember]
        public ServerStatusCode ServerStatus { get; set; }

        [DataMember]
        public bool ConnectionLogDisabled { get; set; }
    }
}
