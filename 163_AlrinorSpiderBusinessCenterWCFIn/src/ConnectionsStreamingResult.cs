/*
 * Data contract returned when connections are streamed. It carries a GUID session identifier and
 * the total record count, both as data members.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{

    [DataContract]
    public class ConnectionsStreamingResult
    {

        [DataMember]
        public Guid SessionId { get; set; }

        /// <summary>
        /// Total records
        /// </summary>
        [DataMember]
        public long TotalCount { get; set; }

    }
}
