/*
 * Builds a lookup from each string-line alignment to the roads that carry it, taking the roads
 * from the facility parts the stored provider returns. The constructor keeps the provider, and the
 * CreateLookup override calls it afresh each time the lookup is built.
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
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class StringLineToFacilityPartCacheRule : MultiLookupCacheRuleBase<
                                                                      IAlignment,
                                                                      FacilityPart>
    {
        internal StringLineToFacilityPartCacheRule(QueryCache queryCache, Func<IEnumerable<FacilityPart>> provider)
            : base(queryCache, EntityIdComparer<IAlignment>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized, so only an instance made through the constructor holds a provider.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<FacilityPart>> provider;

        /// <inheritdoc />
        protected override IDictionary<IAlignment, ISet<FacilityPart>> CreateLookup()
        {
            IDictionary<IAlignment, ISet<FacilityPart>> result = this.InstantiateLookup();

            // Facility parts that are not roads are dropped here and never appear in the lookup.
            foreach (Road road in this.provider().OfType<Road>())
            {
                foreach (IAlignment alignment in road.StringLines())
                {
                    // A road with three string lines is added under each of the three keys; the
                    // cast matches the FacilityPart element type of the sets.
                    result.Add(
                        alignment,
                        key => new EntitySet<FacilityPart>(),
                        (FacilityPart)road);
                }
            }

            return result;
        }
    }
}
