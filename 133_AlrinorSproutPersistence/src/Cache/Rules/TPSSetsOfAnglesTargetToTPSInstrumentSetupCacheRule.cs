/*
 * Maps each technical point to the instrument setups whose sets of angles target it, using all
 * sets of angles in the session.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
    internal sealed class TPSSetsOfAnglesTargetToTPSInstrumentSetupCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, TPSInstrumentSetup>
    {
        protected override IDictionary<ITechnicalPoint, ISet<TPSInstrumentSetup>> CreateLookup()
        {
            // Each set of angles contributes its Target as the key and its TPSInstrumentSetup
            // parent as the value. Two sets of angles under one setup aimed at the same point both
            // add that setup to the point's group.
            return this.GetSession()
                .FindEntities<TPSSetOfAngles>()
                .GroupBy(a => a.Target, a => a.GetParent<TPSInstrumentSetup>())
                .ToDictionary();
        }
    }
}
