/*
 * Data contract of summary figures for a detailed connection log report. It holds counts of users,
 * connections, companies and subscriptions, plus total connection time.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class GetDetailedConnectionLogReportMainResponse
    {
        [DataMember]
        public int AmountUsers { get; set; }

        [DataMember]
        public int AmountConnections { get; set; }

        /// <summary>
        /// A TimeSpan, unlike the double-valued indicators in the companion KPI response.
        /// </summary>
        [DataMember]
        public TimeSpan ConnectionTime { get; set; }

        [DataMember]
        public int AmountCompanies { get; set; }

        [DataMember]
        public int AmountSubscriptions { get; set; }
    }
}
