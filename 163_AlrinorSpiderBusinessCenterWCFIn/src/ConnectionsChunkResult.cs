using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{

    /// <summary>
    /// One chunk fetched within a streaming session.
    /// </summary>
    [DataContract]
    public class ConnectionsChunkResult
    {
        /// <summary>
        /// Flags whether the requested chunk is the last one or not
        /// </summary>
        [DataMember]
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Chunk of records retrieved by request
        /// </summary>
        [DataMember]
        public IList<Connection> Connections { get; set; }
  
    }
}
