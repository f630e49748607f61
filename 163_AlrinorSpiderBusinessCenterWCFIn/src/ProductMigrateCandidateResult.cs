/*
 * Wraps a list of migration candidates with a TotalCount that is held apart from the length of the
 * list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Migrate candidate product.
    /// </summary>
    [DataContract]
    public class ProductMigrateCandidateResult
    {
        [DataMember]
        public IList<ProductMigrateCandidate> Products { get; set; }
        [DataMember]
        public int TotalCount { get; set; }
    }
}
