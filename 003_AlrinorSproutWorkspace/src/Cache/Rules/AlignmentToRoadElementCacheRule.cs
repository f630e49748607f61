/*
 * Maps each alignment to the road and element pairs that refer to it, read from the roads a
 * delegate supplies. An element is filed under its LocatedBy alignment and under every component
 * feature that is an alignment and passes IsAlignment. The nested comparer keeps each set free of
 * repeated road and element pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using static Alrinor.Sprout.Dom.AlignmentExtensions;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class AlignmentToRoadElementCacheRule : MultiLookupCacheRuleBase<IAlignment, Pair<Road, IRoadElement>>
    {
        internal AlignmentToRoadElementCacheRule(QueryCache queryCache, Func<IEnumerable<Road>> provider)
            : base(queryCache, EntityIdComparer<IAlignment>.Instance)
        {
            this.provider = provider;
        }

        [NonSerialized] private readonly Func<IEnumerable<Road>> provider;

        protected override IDictionary<IAlignment, ISet<Pair<Road, IRoadElement>>> CreateLookup()
        {
            Dictionary<IAlignment, ISet<Pair<Road, IRoadElement>>> lookup = InstantiateLookup();

            // Roads with no RoadElements collection are skipped, and null elements are removed
            // before the inner loop.
            IEnumerable<Road> roads = provider().Where(r => r.RoadElements != null);

            foreach (Road road in roads)
            {
                foreach (IRoadElement element in road.RoadElements.WhereNotNull())
                {
                    if (element.LocatedBy != null)
                    {
                        lookup.Add(
                            element.LocatedBy,
                            a => new HashSet<Pair<Road, IRoadElement>>(RoadRoadElementPairComparer.Instance),
                            new Pair<Road, IRoadElement>(road, element));
                    }

                    // An element can be filed under its LocatedBy alignment and again here under
                    // that same alignment; the set's comparer treats both pairs as equal, so the
                    // alignment keeps a single entry for the element.
                    foreach (IAlignment alignment in
                        element.Components.Select(c => c.Feature).OfType<IAlignment>().Where(a => a.IsAlignment()))
                    {
                        lookup.Add(
                            alignment,
                            a => new HashSet<Pair<Road, IRoadElement>>(RoadRoadElementPairComparer.Instance),
                            new Pair<Road, IRoadElement>(road, element));
                    }
                }
            }

            return lookup;
        }

        [Serializable]
        internal class RoadRoadElementPairComparer : IEqualityComparer<Pair<Road, IRoadElement>>
        {
            public static readonly RoadRoadElementPairComparer Instance = new RoadRoadElementPairComparer();

            private RoadRoadElementPairComparer() { }

            /// <summary>
            /// Two pairs match when both are non-null, their roads are identical by IsIdentical,
            /// and their elements share a Name, so distinct elements with the same name on one road
            /// count as one.
            /// </summary>
            public bool Equals(Pair<Road, IRoadElement> x, Pair<Road, IRoadElement> y) =>
                y != null && x != null && x.First.IsIdentical(y.First) && string.Equals(x.Second.Name, y.Second.Name);

            /// <summary>
            /// Mixes the road id hash with the element name hash; for hashes 5 and 2 the result is
            /// 5 + 397 * 2 = 799, and overflow wraps in the default unchecked context.
            /// </summary>
            public int GetHashCode(Pair<Road, IRoadElement> obj) =>
                obj.First.Id.GetHashCode() + 397 * obj.Second.Name.GetHashCode();
        }
    }
}
