/*
 * Maps each scan to the scan groups that contain it as a direct child, using all scan groups in
 * the session.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
    internal sealed class ScanToScanGroupCacheRule : MultiLookupCacheRuleBase<IScan, ScanGroup>
    {
        protected override IDictionary<IScan, ISet<ScanGroup>> CreateLookup()
        {
            // SelectMany pairs each group with each of its IScan children, and grouping by scan
            // collects the groups for each scan. A scan under groups G1 and G2 maps to both, while
            // a group with no scan children adds nothing.
            return this.GetSession()
                .FindEntities<ScanGroup>()
                .SelectMany((scanGroup) => scanGroup.Children.OfType<IScan>(), (scanGroup, scan) => new { Scan = scan, ScanGroup = scanGroup })
                .GroupBy(x => x.Scan, x => x.ScanGroup)
                .ToDictionary();
        }
    }
}
