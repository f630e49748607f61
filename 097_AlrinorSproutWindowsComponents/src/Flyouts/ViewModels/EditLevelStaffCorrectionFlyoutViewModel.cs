namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// ViewModel to edit the level staff correction of a level measurement.
    /// </summary>
    public sealed partial class EditLevelStaffCorrectionFlyoutViewModel : Screen, IFlyoutViewModel
    {
        /// <summary>
        /// Null when the instance comes from the public constructor, because it passes null
        /// through; OnActivate then falls back to DefaultSettings instead of line parameters.
        /// </summary>
        private readonly ILevelLineParameter levelLineParameter;

        private double calibrationTemperature;

        private double expansionCoefficient;

        private double temperature;

        private readonly LevelSettings defaultSettings;

        private readonly IUnitSettings unitSettings;

        private readonly ILevelStaffCorrection levelStaffCorrection;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditLevelStaffCorrectionFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="levelStaffCorrection">The initial level corrections.</param>
        /// <param name="documentContext">The document context service.</param>
        public EditLevelStaffCorrectionFlyoutViewModel(
            ILevelStaffCorrection levelStaffCorrection,
            IDocumentContext documentContext)
            : this(documentContext, levelStaffCorrection, null)
        {
        }

        /// <summary>
        /// The fallbacks for unset values are the line parameter's correction, else the project's
        /// level settings (the defaults without a project).
        /// </summary>
        public EditLevelStaffCorrectionFlyoutViewModel(
            IDocumentContext documentContext,
            ILevelStaffCorrection levelStaffCorrection,
            ILevelLineParameter levelLineParameter)
        {
            this.levelStaffCorrection = levelStaffCorrection;
            this.levelLineParameter = levelLineParameter;
            this.unitSettings = documentContext?.UnitSettings?.Current;
            this.defaultSettings = (documentContext?.Perspective as Alrinor.Sprout.Workspace.Project.ProjectPerspective)?.LevelSettings?.Current ?? LevelSettings.Default;
        }

        /// <summary>
        /// Gets the calibration temperature in degree Celsius.
        /// </summary>
        public double CalibrationTemperature
        {
            get
            {
                return this.calibrationTemperature;
            }

            set
            {
                // object.Equals on boxed doubles treats NaN as equal to NaN, unlike ==, so setting
                // NaN twice raises no notification.
                if (object.Equals(this.calibrationTemperature, value))
                {
                    return;
                }

                this.calibrationTemperature = value;
                this.NotifyOfPropertyChange("CalibrationTemperature");
            }
        }

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        public LevelSettings DefaultSettings
        {
            get
            {
                return this.defaultSettings;
            }
        }

        /// <summary>
        /// Gets the expansion coefficient (1/°C).
        /// </summary>
        public double ExpansionCoefficient
        {
            get
            {
                return this.expansionCoefficient;
            }

            set
            {
                if (object.Equals(this.expansionCoefficient, value))
                {
                    return;
                }

                this.expansionCoefficient = value;
                this.NotifyOfPropertyChange("ExpansionCoefficient");
            }
        }

        /// <summary>
        /// Gets the current temperature in degree Celsius.
        /// </summary>
        public double Temperature
        {
            get
            {
                return this.temperature;
            }

            set
            {
                if (object.Equals(this.temperature, value))
                {
                    return;
                }

                this.temperature = value;
                this.NotifyOfPropertyChange("Temperature");
            }
        }

        /// <summary>
        /// Gets the current unit settings.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                return this.unitSettings;
            }
        }

        /// <summary>
        /// Gets the level staff correction, which are viewed and edited.
        /// </summary>
        public ILevelStaffCorrection LevelStaffCorrection
        {
            get
            {
                return this.levelStaffCorrection;
            }
        }

        /// <summary>
        /// Apply the pending changes to the <see cref="LevelStaffCorrection"/> instance.
        /// </summary>
        public void ApplyChanges()
        {
            // No effect when the flyout was created without a correction.
            this.ApplyChanges(this.LevelStaffCorrection);
        }

        /// <summary>
        /// Apply the pending changes to the staff correction of the given level measurement.
        /// </summary>
        /// <param name="levelMeasurement">The level measurement.</param>
        public void ApplyChanges(ILevelMeasurement levelMeasurement)
        {
            // Throws if levelMeasurement is null; only its StaffCorrection being null is
            // tolerated.
            this.ApplyChanges(levelMeasurement.StaffCorrection);
        }

        /// <summary>
        /// Apply the pending changes to the given <see cref="ILevelStaffCorrection"/> instance.
        /// </summary>
        /// <param name="correction">The level staff correction, which should be edited.</param>
        public void ApplyChanges(ILevelStaffCorrection correction)
        {
            // A missing correction, for example one from a level measurement without a staff
            // correction, is ignored.
            if (correction == null)
            {
                return;
            }

            // NaN means "no value", so it never overwrites the target; each value is applied
            // independently of the other two.
            if (!double.IsNaN(this.expansionCoefficient))
            {
                correction.ExpansionCoefficient = this.expansionCoefficient;
            }

            if (!double.IsNaN(this.calibrationTemperature))
            {
                correction.CalibrationTemperature = this.calibrationTemperature;
            }

            if (!double.IsNaN(this.temperature))
            {
                correction.Temperature = this.temperature;
            }
        }

        /// <summary>
        /// Triggered on closing the flyout.
        /// </summary>
        public void OnCancel()
        {
        }

        /// <summary>
        /// Triggered when the user accepts the changes.
        /// </summary>
        public void OnOk()
        {
            // Writes only to LevelStaffCorrection; the line parameter and the defaults are never
            // modified.
            this.ApplyChanges();
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Copy the current values into the fields. NaN marks a value as unset, and the
            // fallbacks below fill only those.
            if (this.LevelStaffCorrection != null)
            {
                this.expansionCoefficient = this.LevelStaffCorrection.ExpansionCoefficient;
                this.calibrationTemperature = this.LevelStaffCorrection.CalibrationTemperature;
                this.temperature = this.LevelStaffCorrection.Temperature;
            }

            // Fallback chain for each value still NaN: the line parameter's correction if present,
            // otherwise DefaultSettings. A NaN from the line parameter stays NaN and is then
            // skipped by ApplyChanges.
            ILevelStaffCorrection initialCorrection = this.levelLineParameter == null ? null : this.levelLineParameter.LevelStaffCorrection;

            if (double.IsNaN(this.expansionCoefficient))
            {
                this.expansionCoefficient = initialCorrection != null
                    ? this.levelLineParameter.LevelStaffCorrection.ExpansionCoefficient
                    : this.DefaultSettings.ExpansionCoefficient;
            }

            if (double.IsNaN(this.calibrationTemperature))
            {
                this.calibrationTemperature = initialCorrection != null
                    ? this.levelLineParameter.LevelStaffCorrection.CalibrationTemperature
                    : this.DefaultSettings.CalibrationTemperature;
            }

            if (double.IsNaN(this.temperature))
            {
                this.temperature = initialCorrection != null
                    ? this.levelLineParameter.LevelStaffCorrection.Temperature
                    : this.DefaultSettings.Temperature;
            }

            // An empty property name tells bindings that every property changed. The fields above
            // were set directly so no per-property events fired, and this single call refreshes
            // them all at once.
            this.NotifyOfPropertyChange(string.Empty);
        }
    }
}
