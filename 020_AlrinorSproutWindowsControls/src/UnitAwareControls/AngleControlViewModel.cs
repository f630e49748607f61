namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using Alrinor.Sprout.Configuration;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Utility;

    using Caliburn.Micro;

    /// <summary>
    /// Provides the logic for an angle control.
    /// </summary>
    public class AngleControlViewModel : UnitAwareBaseControlViewModel
    {
        /// <summary>
        /// a flag indicating the DMS status.
        /// </summary>
        private bool isDMSVisible;

        /// <summary>
        /// Holds the precision.
        /// </summary>
        private int precision;

        /// <summary>
        /// Holds the angular unit.
        /// </summary>
        private AngularUnit unit;

        /// <summary>
        /// Gets a flag indicating the DMS visible status.
        /// </summary>
        public bool IsDMSVisible
        {
            get
            {
                return this.isDMSVisible;
            }
        }

        /// <summary>
        /// Gets a flag indicating the decimal DMS label.
        /// </summary>
        public bool IsDecimalDMS
        {
            // IsDecimalDMS simply mirrors IsDMSVisible. Both are true only when the angular unit
            // is sexagesimal.
            get { return this.IsDMSVisible; }
        }

        /// <summary>
        /// Gets or sets a flag indicating if this angle is normalized.
        /// </summary>
        public bool IsNormalized { get; set; }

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
                // Only changes made through this setter notify. Changes made in
                // RefreshUnitAndPrecision write the field directly and rely on the base class's
                // full refresh instead.
                this.NotifyOfPropertyChange(() => this.Precision);
            }
        }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        public AngularUnit Unit
        {
            get
            {
                return this.unit;
            }

            protected set { this.unit = value; }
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
            // All three calls share one flag, so a change in any of unit, precision or DMS
            // visibility causes one full view refresh.
            Refresh(ref this.unit, projectSettings.UnitSettings.AngularUnit, ref refreshed);
            Refresh(ref this.precision, projectSettings.UnitSettings.AngularUnitPrecision, ref refreshed);
            // DMS visibility is derived from the same angular unit as the unit above it. It only
            // flips when that unit moves between sexagesimal and non-sexagesimal kinds.
            Refresh(ref this.isDMSVisible, AngularUnitHelpers.IsSexagesimal(projectSettings.UnitSettings.AngularUnit), ref refreshed);

            return refreshed;
        }
    }
}
