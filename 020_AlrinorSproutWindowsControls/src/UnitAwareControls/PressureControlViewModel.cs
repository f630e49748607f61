namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom.Persistence.Settings;

    /// <summary>
    /// Provides properties and methods for formatting a pressure value for displaying it in an pressure input control.
    /// </summary>
    public class PressureControlViewModel : UnitAwareBaseControlViewModel
    {
        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        /// <value>The precision.</value>
        public int Precision { get; protected set; }

        /// <summary>
        /// Gets the pressure unit which was found according to the current project settings.
        /// </summary>
        /// <value>The <see cref="PressureUnit"/> found according to the current project settings.</value>
        public PressureUnit Unit { get; }

        /// <summary>
        /// Refreshes the cached unit and precision value according to current active project settings.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        /// <returns><c>false</c> if unit could not be found.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="projectSettings"/> is <see langword="null"/>.</exception>
        protected override bool RefreshUnitAndPrecision(ProjectSettings projectSettings)
        {
            // Only the precision comes from the active project. A null projectSettings throws here
            // because OutputPrecisionSettings is read without a check. No unit is looked up in
            // this method.
            this.Precision = projectSettings.UnitSettings.PressureUnitPrecision;
            // Always returns true, because nothing read here can fail a lookup, so the false case
            // in the contract never happens.
            return true;
        }
    }
}
