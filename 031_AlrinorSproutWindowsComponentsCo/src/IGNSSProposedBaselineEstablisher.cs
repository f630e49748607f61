/*
 * Publishes the proposed GNSS baselines and a read-only index from each abstract point to a set of
 * those baselines. It raises one event when the baselines are established and another when they
 * are refreshed.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IGNSSProposedBaselineEstablisher
    {
        event EventHandler<EventArgs> ProposedBaselinesEstablished;
        event EventHandler<EventArgs> ProposedBaselinesRefreshed;

        IEnumerable<GNSSProposedBaseline> ProposedBaselines { get; }

        IReadOnlyDictionary<IAbstractPoint, ISet<GNSSProposedBaseline>> AbstractPointToGNSSProposedBaseline { get; }
    }
}
