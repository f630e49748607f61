/*
 * A list of migration candidates with a separate total count.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;

    public sealed class ProductMigrateCandidateResult
    {
        public IList<ProductMigrateCandidate> Products { get; set; }

        public int TotalCount { get; set; }
    }
}
