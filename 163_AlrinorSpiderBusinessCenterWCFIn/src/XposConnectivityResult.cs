/*
 * A connectivity-check result that carries a status, the connected host name and a connection id.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class XposConnectivityResult
    {
        /// <summary>
        /// The status travels as an int, cast to the enum without any range check.
        /// </summary>
        [DataMember]
        public int StatusNumeric { get { return (int)Status; } set { Status = (XposConnectivityResultStatus)value; } }
        [IgnoreDataMember]
        public XposConnectivityResultStatus Status { get; set; }
        [DataMember]
        public string ConnectedHostname { get; set; }
        [DataMember]
        public string ConnectionId { get; set; }
    }
}
