/*
 * Holds a latitude, longitude and height as doubles; no range is checked on set.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ConnectionPosition
    {
        [DataMember]
        public double Lat { get; set; }

        [DataMember]
        public double Lon { get; set; }

        [DataMember]
        public double Height { get; set; }
    }
}
