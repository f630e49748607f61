/*
 * Maps each TPS instrument setup to the traverse applications that hold it as a direct child,
 * using all traverse applications in the session.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Persistence.Cache.Rules
{
    internal sealed class TPSInstrumentSetupToTPSTraverseApplicationCacheRule : MultiLookupCacheRuleBase<ITPSInstrumentSetup, TPSTraverseApplication>
    {
        protected override IDictionary<ITPSInstrumentSetup, ISet<TPSTraverseApplication>> CreateLookup()
        {
            // Each application is paired with every ITPSInstrumentSetup child before grouping by
            // setup. For example, if applications A and B both list setup S as a child, S maps to
            // A and B.
            return this.GetSession()
                .FindEntities<TPSTraverseApplication>()
                .SelectMany(_app => _app.Children.OfType<ITPSInstrumentSetup>(), (app, _setup) => new { App = app, Setup = _setup })
                .GroupBy(x => x.Setup, x => x.App)
                .ToDictionary();
        }
    }
}
