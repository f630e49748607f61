/*
 * A serializable bundle of list-query options: an ordering field and direction, a filter string,
 * page and skip sizes, an id filter and an open ExtraBag dictionary.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class WcfQueryDetails
    {
        [DataMember]
        public string OrderBy { get; set; }

        [DataMember]
        public string FilterString { get; set; }

        [DataMember]
        public int PageSize { get; set; }

        [DataMember]
        public int SkipSize { get; set; }

        [DataMember]
        public bool OrderAscending { get; set; }

        [DataMember]
        public bool WithDetails { get; set; }

        [DataMember]
        public int?[] SalesOrganizationsExtra { get; set; }

        /// <summary>
        /// Values are typed object, so the serializer must know their runtime types.
        /// </summary>
        [DataMember]
        public IDictionary<string, object> ExtraBag { get; set; }

        [DataMember]
        public int[] IdFilter { get; set; }
    }
}
