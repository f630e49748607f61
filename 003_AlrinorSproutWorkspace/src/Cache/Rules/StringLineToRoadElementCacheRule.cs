/*
 * Builds a lookup from each string-line alignment to every road and road element pair whose
 * element has a component whose feature is that alignment. Each road from the provider is walked
 * through its elements and their components. Alignments are matched as keys by the
 * EntityIdComparer given to the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class StringLineToRoadElementCacheRule : MultiLookupCacheRuleBase<
                                                                     IAlignment,
                                                             Pair<Road, IRoadElement>>
    {
        internal StringLineToRoadElementCacheRule(QueryCache queryCache, Func<IEnumerable<Road>> provider)
            : base(queryCache, Alrinor.Sprout.Model.EntityIdComparer<IAlignment>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized, so only an instance made through the constructor has a provider to call.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<Road>> provider;

        /// <inheritdoc />
        protected override IDictionary<IAlignment, ISet<Pair<Road, IRoadElement>>> CreateLookup()
        {
            IDictionary<IAlignment, ISet<Pair<Road, IRoadElement>>> result = this.InstantiateLookup();

            // Roads whose RoadElements is null are skipped, and null entries inside the list are
            // filtered out, so a pair never holds a null element.
            foreach (Road road in this.provider().Where(r => r.RoadElements != null))
            {
                foreach (IRoadElement roadElement in road.RoadElements.WhereNotNull())
                {
                    // One pair per element is shared by every alignment key that element reaches.
                    Pair<Road, IRoadElement> roadElementPair = new Pair<Road, IRoadElement>(road, roadElement);

                    // Each component feature is cast to IFeature, and only those that are
                    // alignments and pass IsStringLine become keys.
                    foreach (IAlignment alignment in roadElement.Components
                                                          .Select(c => (IFeature)c.Feature)
                                                          .OfType<IAlignment>().Where(AlignmentExtensions.IsStringLine))
                    {
                        // The set is a HashSet that uses the pair comparer of
                        // AlignmentToRoadElementCacheRule. If two components of one element point
                        // at the same string line, the second add of the same pair is judged by
                        // that comparer, so the set can keep a single entry.
                        result.Add(
                            alignment,
                            key => new HashSet<Pair<Road, IRoadElement>>(
                                AlignmentToRoadElementCacheRule.RoadRoadElementPairComparer
                                                               .Instance),
                            roadElementPair);
                    }
                }
            }

            return result;
        }
    }
}
