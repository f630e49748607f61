/*
 * Maps each technical point to the instrument setups that target it, using all instrument setups
 * in the session.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
    internal sealed class TPSSetupTargetToTPSInstrumentSetupCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, TPSInstrumentSetup>
    {
        protected override IDictionary<ITechnicalPoint, ISet<TPSInstrumentSetup>> CreateLookup()
        {
            // Setups whose Target is not an ITechnicalPoint, null included, are filtered out
            // first. This keeps the as cast in the grouping key from producing null.
            return this.GetSession()
                .FindEntities<TPSInstrumentSetup>()
                .Where(setup => setup.Target is ITechnicalPoint)
                .GroupBy(setup => setup.Target as ITechnicalPoint)
                .ToDictionary();
        }
    }
}
