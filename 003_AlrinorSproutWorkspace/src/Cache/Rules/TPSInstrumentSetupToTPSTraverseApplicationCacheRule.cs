/*
 * Maps each instrument setup to the traverse applications whose traverse setups reference it.
 * CreateLookup calls the provider given at construction and reads the InstrumentSetup of every
 * traverse setup in each application. It drops the null ones and adds the application to the set
 * of each remaining setup.
 */
namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Defines a cache rule for joining <see cref="ITPSInstrumentSetup" /> to <see cref="TPSTraverseApplication" />.
    /// </summary>
    /// <seealso cref="MultiLookupCacheRuleBase{TKey,TValue}" />
    [Serializable]
    internal sealed class TPSInstrumentSetupToTPSTraverseApplicationCacheRule : MultiLookupCacheRuleBase<ITPSInstrumentSetup, TPSTraverseApplication>
    {
        internal TPSInstrumentSetupToTPSTraverseApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<TPSTraverseApplication>> provider)
            : base(queryCache, EntityIdComparer<ITPSInstrumentSetup>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized with the rule, so a deserialized instance holds null here.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<TPSTraverseApplication>> provider;

        /// <inheritdoc />
        protected override IDictionary<ITPSInstrumentSetup, ISet<TPSTraverseApplication>> CreateLookup()
        {
            Dictionary<ITPSInstrumentSetup, ISet<TPSTraverseApplication>> lookup = this.InstantiateLookup();

            foreach (TPSTraverseApplication application in this.provider())
            {
                // WhereNotNull drops traverse setups that have no instrument setup, so they add no
                // key. An instrument setup used by several traverse setups of one application is
                // visited once per use.
                foreach (ITPSInstrumentSetup instrumentSetup in application.TraverseSetups.Select(s => s.InstrumentSetup).WhereNotNull())
                {
                    lookup.Add(instrumentSetup, a => new EntitySet<TPSTraverseApplication>(), application);
                }
            }

            return lookup;
        }
    }
}
