/*
 * Names a coordinate reference system with an optional type and an optional authority name and
 * code, in a fixed element order.
 */
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SpiderCoordinateReferenceSystem
    {
        [DataMember(Order = 0)]
        public string Name { get; set; }

        /// <summary>
        /// The nullable casts keep null as null both ways; a non-null int is cast without checking
        /// it names a defined type.
        /// </summary>
        [DataMember(Order = 1)]
        public int? TypeNumeric
        {
            get { return (int?)Type; }
            set { Type = (SpiderCoordinateReferenceSystemType?)value; }
        }
        [IgnoreDataMember]
        public SpiderCoordinateReferenceSystemType? Type { get; set; }

        [DataMember(Order = 2)]
        public string AuthorityName { get; set; }

        [DataMember(Order = 3)]
        public int? AuthorityCode { get; set; }
    }
}
