namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom.Persistence.Settings;

    /// <summary>
    /// Area values take their unit and precision from the project's length settings, because there
    /// is no separate area setting.
    /// </summary>
    public class AreaControlViewModel : UnitAwareBaseControlViewModel
    {
        private int precision;

        private AreaUnit unit;

        /// <summary>
        /// Gets the display precision for this control.
        /// </summary>
        public int Precision
        {
            get { return this.precision; }
            protected set
            {
                if (this.precision == value)
                {
                    return;
                }

                this.precision = value;
                this.NotifyOfPropertyChange(() => this.Precision);
            }
        }

        /// <summary>
        /// Gets the unit associated with this control.
        /// </summary>
        public AreaUnit Unit
        {
            get { return this.unit; }
        }

        /// <summary>
        /// This will refresh the unit and precision info.
        /// </summary>
        /// <param name="projectSettings">
        /// The project settings.
        /// </param>
        /// <returns>
        /// True if the control changed.
        /// </returns>
        protected override bool RefreshUnitAndPrecision(ProjectSettings projectSettings)
        {
            var refreshed = false;
            // The area unit follows the length unit. Changing the length unit in the project
            // settings therefore changes the unit this control shows.
            Refresh(ref this.unit, projectSettings.UnitSettings.AreaUnit, ref refreshed);
            // Area shares the length precision, so areas display with the same number of decimals
            // as lengths.
            Refresh(ref this.precision, projectSettings.UnitSettings.AreaUnitPrecision, ref refreshed);

            return refreshed;
        }
    }
}
