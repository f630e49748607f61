/*
 * Maps each line to the surfaces built on it, taken from all surfaces in the session.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
    internal sealed class LineToSurfaceCacheRule : MultiLookupCacheRuleBase<ILine, Surface>
    {
        protected override IDictionary<ILine, ISet<Surface>> CreateLookup()
        {
            // Only surfaces whose Feature is both a PolygonalSurface and an ILine are kept, so the
            // as ILine cast in the grouping key never yields null.
            return this.GetSession()
                .FindEntities<Surface>()
                .Where(surface => surface.Feature is PolygonalSurface && surface.Feature is ILine)
                .GroupBy(surface => surface.Feature as ILine)
                .ToDictionary();
        }
    }
}
