/*
 * Wraps a list of sold-to companies with a TotalCount that is set separately, not computed from
 * the list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SoldToCompanyDto
    {
        [DataMember]
        public IList<SoldToCompanyInfoDto> SoldToCompanyList { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }
}
