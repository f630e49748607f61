namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom.Persistence.Settings;

    /// <summary>
    /// Provides properties and methods for formatting an longitude value for displaying it in an longitude control.
    /// </summary>
    public class LongitudeControlViewModel : AngleControlViewModel
    {
        /// <summary>
        /// Refreshes the cached unit and precision value according to current active project settings.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        /// <returns><c>false</c> if unit could not be found.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="projectSettings"/> is <see langword="null"/>.</exception>
        protected override bool RefreshUnitAndPrecision(ProjectSettings projectSettings)
        {
            // The unit and the precision both come from the active project. A change to the
            // longitude settings shows only after this refresh runs again. A null projectSettings
            // throws on this first access.
            this.Unit = projectSettings.UnitSettings.LatLongUnit;
            this.Precision = projectSettings.UnitSettings.LatLongUnitPrecision;
            // Always true, because neither read can fail a lookup.
            return true;
        }
    }
}
