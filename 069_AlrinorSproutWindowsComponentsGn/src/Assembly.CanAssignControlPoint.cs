/*
 * Decides whether a control point may be assigned to the instrument setups behind the selected
 * GNSS intervals. Each interval is resolved through the document's resolver, and any dummy
 * occupation rejects the whole selection. The setup check runs once per track, on the first
 * interval seen for that track. A track holding more than one interval requires that interval's
 * single setup to sit on a control technical point.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        private static bool CanAssignControlPointToGNSSInstrumentSetup(object arg)
        {
            var parameters = arg as GNSSIntervalParameters;

            if (parameters == null)
                return false;

            if (parameters.DocumentContext == null)
                return false;

            if (!parameters.GNSSIntervals.Any())
                return false;

            var trackIdSet = new StringIdSet();

            using (var intervalEnumerator = parameters.GNSSIntervals.GetEnumerator())
            {
                while (intervalEnumerator.MoveNext())
                {
                    var interval = intervalEnumerator.Current.GetObject(parameters.DocumentContext.Resolver);

                    // Every interval gets this check, including later intervals of tracks that
                    // were already examined.
                    if (interval.OccupationKind == OccupationKind.Dummy)
                        return false;

                    // For example, with intervals i1 and i2 on track A, only i1 reaches the setup
                    // check; i2 passes after the dummy test.
                    if (trackIdSet.Contains(interval.Track.Id()))
                        continue;

                    // A track with a single interval passes without its setup being examined.
                    if (parameters.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[interval.Track].Count > 1)
                    {
                        var setup = parameters.DocumentContext.QueryCache.GNSSIntervalToGNSSInstrumentSetups[interval].SingleOrDefault();

                        // No setup for the interval means there is nothing to assign to, so the
                        // command is disabled.
                        if (setup == null)
                            return false;

                        var technicalPoint = setup.TechnicalPoint;
                        // A missing technical point gives null here, and GetValueOrDefault turns
                        // that into false, which rejects.
                        var isControl = technicalPoint?.IsControl();

                        if (!isControl.GetValueOrDefault())
                            return false;
                    }

                    trackIdSet.Add(interval.Track.Id());
                }
            }

            return true;
        }
    }
}
