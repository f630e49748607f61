/*
 * Maps each line used as a surface breakline to the surfaces that use it, so that a line can be
 * traced to the surfaces it shapes. Surfaces whose breakline collection is null are ignored, and
 * breakline features that are not ILine are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class LineToSurfaceCacheRule : MultiLookupCacheRuleBase<ILine, Surface>
    {
        internal LineToSurfaceCacheRule(QueryCache queryCache, Func<IEnumerable<Surface>> provider)
            : base(queryCache, EntityIdComparer<ILine>.Instance)
        {
            this.provider = provider;
        }

    
        [NonSerialized]
        private readonly Func<IEnumerable<Surface>> provider;

        protected override IDictionary<ILine, ISet<Surface>> CreateLookup()
        {
            var lookup = InstantiateLookup();
            // A surface with line breaklines A and B is filed under both A and B, and a line
            // shared by three surfaces collects all three.
            foreach (var surface in provider().Where(s => s.Breaklines != null))
                foreach (var line in surface.Breaklines.Select(b => b.Feature).OfType<ILine>())
                    lookup.Add(line, _ => new EntitySet<Surface>(), surface);
            return lookup;
        }
    }
}
