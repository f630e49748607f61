/*
 * Maps each measurement to the traverse applications that report it. CreateLookup calls the
 * provider given at construction and walks the measurements that each application returns from
 * TraverseMeasurements. It keeps only those that are Identifyable and adds the application to each
 * kept measurement's set.
 */
namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines a cache rule for joining <see cref="ITPSMeasurement"/> to <see cref="TPSTraverseApplication"/>.
    /// </summary>
    /// <seealso cref="MultiLookupCacheRuleBase{TKey,TValue}" />
    [Serializable]
    internal sealed class TPSMeasurementToTPSTraverseApplicationCacheRule : MultiLookupCacheRuleBase<ITPSMeasurement, TPSTraverseApplication>
    {
        internal TPSMeasurementToTPSTraverseApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<TPSTraverseApplication>> provider)
            : base(queryCache, EntityIdComparer<ITPSMeasurement>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized with the rule, so a deserialized instance holds null here.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<TPSTraverseApplication>> provider;

        /// <inheritdoc />
        protected override IDictionary<ITPSMeasurement, ISet<TPSTraverseApplication>> CreateLookup()
        {
            Dictionary<ITPSMeasurement, ISet<TPSTraverseApplication>> lookup = this.InstantiateLookup();

            foreach (TPSTraverseApplication application in this.provider())
            {
                // The Identifyable test filters by runtime type. A measurement object that does
                // not implement Identifyable gets no entry in the lookup for any application.
                foreach (ITPSMeasurement measurement in application
                    .TraverseMeasurements()
                    .Where(m => m is Identifyable)) /* Only TPSMeasurementModels introduced by a TPSTraverseApplication may be stored. */
                {
                    // The lambda ignores its argument and supplies a new EntitySet for this
                    // measurement's applications.
                    lookup.Add(measurement, a => new EntitySet<TPSTraverseApplication>(), application);
                }
            }

            return lookup;
        }
    }
}
