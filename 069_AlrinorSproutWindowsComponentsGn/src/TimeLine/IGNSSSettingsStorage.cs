/*
 * Contract with one parameterless call that persists exclusion settings.
 */
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public interface IGNSSSettingsStorage
    {
        void SaveExclusion();
    }
}
