/*
 * Plain data for the authorization answer: a result code and message, the matched user and
 * credential, connection limits, logging switches, disconnect time, subscription id, smart rover
 * part and server status.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// The answer to an authorization request, with the settings of the connection it allows.
    /// </summary>
    public class SBCAuthorizationResponseDto
    {
        public SBCAuthorizationResultCode Result { get; set; }
        public int UserId { get; set; }
        public int CredentialId { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// MaxConcurrentConnectionsCount and MaxSimultaneousConsumerConnections are set
        /// independently; nothing here ties the two limits together.
        /// </summary>
        public int MaxConcurrentConnectionsCount { get; set; }
        public string UserRealName { get; set; }
        public string CredentialUserName { get; set; }
        public string UserCompanyName { get; set; }
        public string UserDetail { get; set; }
        /// <summary>
        /// The logging switches are independent booleans; ConnectionLogDisabled is carried beside
        /// the Enabled flags, not derived from them.
        /// </summary>
        public bool GeneralConnectionLogEnabled { get; set; }
        public bool DetailedConnectionLogEnabled { get; set; }
        public bool NmeaLogEnabled { get; set; }
        public int DisconnectTime { get; set; }
        public string SubscriptionId { get; set; }
        public int MaxSimultaneousConsumerConnections { get; set; }
        public bool FtpPushForDetailedConnectionLogs { get; set; }
        public SBCAuthorizationSmartRoverResponseDto SmartRoverResponse { get; set; }
        public ServerStatusCode ServerStatus { get; set; }
        public bool ConnectionLogDisabled { get; set; }
    }
}
