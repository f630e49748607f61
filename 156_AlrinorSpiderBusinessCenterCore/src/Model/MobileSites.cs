/*
 * A list of mobile site items with a separate total count, which can differ from the list's
 * length.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;

    public sealed class MobileSites
    {
        public IList<MobileSiteItem> Sites { get; set; }

        public int TotalCount { get; set; }
    }
}
