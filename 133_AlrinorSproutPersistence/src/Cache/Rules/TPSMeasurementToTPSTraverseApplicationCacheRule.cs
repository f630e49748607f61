/*
 * Maps each TPS measurement to the traverse applications that reach it through an instrument
 * setup, using all traverse applications in the session.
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
    internal sealed class TPSMeasurementToTPSTraverseApplicationCacheRule : MultiLookupCacheRuleBase<ITPSMeasurement, TPSTraverseApplication>
    {
        protected override IDictionary<ITPSMeasurement, ISet<TPSTraverseApplication>> CreateLookup()
        {
            // Two SelectMany steps go from application to TPSInstrumentSetup children to
            // ITPSMeasurement children, carrying the application along. Measurements placed
            // directly under an application, or under a setup that is not the concrete
            // TPSInstrumentSetup type, are never reached.
            return this.GetSession()
                .FindEntities<TPSTraverseApplication>()
                .SelectMany(_application => _application.Children.OfType<TPSInstrumentSetup>(), (app, setup) => new { App = app, Setup = setup })
                .SelectMany(x => x.Setup.Children.OfType<ITPSMeasurement>().Cast<ITPSMeasurement>(), (_app, measurement) => new { App = _app.App, Measurement = measurement })
                .GroupBy(x => x.Measurement, x => x.App)
                .ToDictionary();
        }
    }
}
