namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom.Persistence.Settings;

    /// <summary>
    /// Provides properties and methods for formatting a distance value for displaying it in an distance input control.
    /// </summary>
    public class DistanceControlViewModel : UnitAwareBaseControlViewModel
    {
        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        /// <value>The precision.</value>
        public int Precision { get; private set; }

        /// <summary>
        /// Gets the distance units which were found according to the current project settings.
        /// </summary>
        /// <value>The <see cref="LinearUnit"/> found according to the current project settings.</value>
        public LinearUnit Unit { get; private set; }

        /// <summary>
        /// Refreshes the cached unit and precision value according to current active project settings.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        /// <returns><c>false</c> if unit could not be found.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="projectSettings"/> is <see langword="null"/>.</exception>
        protected override bool RefreshUnitAndPrecision(ProjectSettings projectSettings)
        {
            // Both setters are private, so this override is the only place in the class that
            // changes Precision and Unit. A null projectSettings throws here before either value
            // changes.
            this.Precision = projectSettings.UnitSettings.DistanceUnitPrecision;
            // If this read throws, Precision is already updated while Unit still holds the
            // previous value.
            this.Unit = projectSettings.UnitSettings.DistanceUnit;
            // Always true, because no lookup here can fail.
            return true;
        }
    }
}
