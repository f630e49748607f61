/*
 * Summarizes one connection session: who connected under which subscription and credential, when,
 * from what position, through which RTK server, and how its time split across correction states.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Connection
    {
        [DataMember]
        public string SubscriptionId { get; set; }

        [DataMember]
        public string ConnectionId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string RoverType { get; set; }

        [DataMember]
        public DateTimeOffset Start { get; set; }

        [DataMember]
        public DateTimeOffset Stop { get; set; }

        /// <summary>
        /// Duration is stored on its own rather than computed from Start and Stop; if left unset,
        /// it stays TimeSpan.Zero.
        /// </summary>
        [DataMember]
        public TimeSpan Duration { get; set; }

        [DataMember]
        public ConnectionPosition Position { get; set; }

        [DataMember]
        public bool HasDetailedConnectionLog { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public string CredentialName { get; set; }

        [DataMember]
        public string RtkServerHostName { get; set; }

        [DataMember]
        public string ArticleNumber { get; set; }

        /// <summary>
        /// This and the three times below are independent values; nothing here requires the
        /// correction times to add up to Duration.
        /// </summary>
        [DataMember]
        public TimeSpan TimeToFirstData { get; set; }

        [DataMember]
        public TimeSpan NoCorrectionTime { get; set; }

        [DataMember]
        public TimeSpan SingleBaseTime { get; set; }

        [DataMember]
        public TimeSpan NetworkRtkTime { get; set; }
    }
}
