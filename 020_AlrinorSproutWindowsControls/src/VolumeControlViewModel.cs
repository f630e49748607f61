using Caliburn.Micro;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// VolumeControlViewModel
    /// </summary>
    public class VolumeControlViewModel : UnitAwareBaseControlViewModel
    {
        #region Fields

        /// <summary>
        /// Nothing in this class assigns the unit, so it stays at the enum's default value.
        /// </summary>
        private VolumeUnit unit;

        #endregion

        #region Constructor

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the precision.
        /// </summary>
        /// <value>The precision.</value>
        public int Precision { get; protected set; }

        /// <summary>
        /// Gets the volume unit.
        /// </summary>
        /// <value>The volume unit.</value>
        public VolumeUnit Unit
        {
            // The property is read-only, so callers cannot change the unit here.
            get { return unit; }
        }

        #endregion

        #region Public Methods

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Sets the volume unit and precision when loading settings.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        protected override bool RefreshUnitAndPrecision(ProjectSettings projectSettings)
        {
            // Returns true without reading the settings, so the unit and precision keep their
            // current values.
            return true;
        }

        #endregion
    }
}
