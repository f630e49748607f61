/*
 * Contract for a source that exposes the current GNSS settings and builds a GNSSIntervalData for a
 * given interval, the same type that IIntervalOrTrackViewModel.SetIntervalData accepts.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public interface IGNSSIntervalDataProvider
    {
        Alrinor.Sprout.Dom.Persistence.Settings.GNSSSettings Settings { get; }
        Alrinor.Sprout.Windows.Components.Gnss.TimeLine.GNSSIntervalData GetSatelliteInfo(IGNSSInterval interval);
    }
}
