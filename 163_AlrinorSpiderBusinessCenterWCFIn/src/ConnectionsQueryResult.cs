/*
 * Data contract for a list of connections, sent together with a separate total count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ConnectionsQueryResult
    {
        [DataMember]
        public IList<Connection> Connections { get; set; }

        /// <summary>
        /// The total is held apart from the list, so it need not equal the list's size.
        /// </summary>
        [DataMember]
        public long TotalCount { get; set; }
    }
}
