using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// One page of users over their allowance, with totals for the whole result.
    /// </summary>
    [DataContract]
    public class OverConsumptionResult
    {
        [DataMember]
        public IList<OverConsumptionResultUser> Users { get; set; }

        [DataMember]
        public int TotalCount { get; set; }

        [DataMember]
        public int ActiveSubscriptionsCount { get; set; }

        /// <summary>
        /// Null means no allowed count is given, which is distinct from zero.
        /// </summary>
        [DataMember]
        public int? AllowedCount { get; set; }
    }
}
