using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard
{
    /// <summary>
    /// The sets of angles wizard context.
    /// </summary>
    public partial class SetsOfAnglesWizardContext : DocumentContext.DocumentContext
    {
        #region Fields

        /// <summary>
        /// The coordinate system setting.
        /// </summary>
        private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;

        /// <summary>
        /// The Items in SOA's
        /// </summary>
        private readonly BindableCollection<GridViewPointsItemViewModel> itemsSOA;

        /// <summary>
        /// The observations type list.
        /// </summary>
        private readonly List<string> observationsType;

        /// <summary>
        /// The tps settings.
        /// </summary>
        private readonly Lazy<ISettingGovernor<TPSSettings>> tpsSettings;

        /// <summary>
        /// The unit settings.
        /// </summary>
        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;

        /// <summary>
        /// The field indicating whether this instance is updated.
        /// </summary>
        private bool isUpdated;

        /// <summary>
        /// The method.
        /// </summary>
        private TPSSetsOfAnglesMethod method;

        /// <summary>
        /// The selected type.
        /// </summary>
        private int selectedType;

        /// <summary>
        /// The sets of angles.
        /// </summary>
        private SetsOfAngles setsOfAngles;

        /// <summary>
        /// The TPS instrument viewmodel.
        /// </summary>
        private TPSInstrumentSetupViewModel tpsInstrumentSetupViewModel;

        /// <summary>
        /// The use tolerance.
        /// </summary>
        private bool useTolerance;

        #endregion

        /// <summary>
        /// Occurs when [info changed].
        /// </summary>
        internal event EventHandler<EventArgs> InfoChanged;

        #region Properties

        /// <summary>
        /// Gets the coordinate system settings.
        /// </summary>
        public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings => coordinateSystemSettings.Value;

        /// <summary>
        /// Gets or sets a value indicating whether [is create mode].
        /// </summary>
        /// <value><c>true</c> if [is create mode]; otherwise, <c>false</c>.</value>
        public Boolean IsCreateMode { get; set; }

        /// <summary>
        /// Gets or sets the method.
        /// </summary>
        public TPSSetsOfAnglesMethod Method
        {
            get => method;

            set
            {
                // Setting the same method again returns early; no change notification is raised by
                // this setter, so bound views must refresh on their own.
                if (Equals(method, value))
                {
                    return;
                }

                method = value;
            }
        }

        /// <summary>
        /// The observations type.
        /// </summary>
        public IList<string> ObservationsType => observationsType;

        /// <summary>
        /// The selected type.
        /// </summary>
        public int SelectedType
        {
            get => selectedType;

            set
            {
                // Holds an index into ObservationsType; the setter does no range check, so callers
                // must keep it within the list bounds.
                if (Equals(selectedType, value))
                {
                    return;
                }

                selectedType = value;
            }
        }

        /// <summary>
        /// Gets the setup.
        /// </summary>
        public TPSInstrumentSetupViewModel TPSInstrumentSetupViewModel => tpsInstrumentSetupViewModel;

        /// <summary>
        /// The sets of angles application.
        /// </summary>
        public ITPSSetsOfAnglesApplication TPSSetsOfAnglesApplication => SetsOfAngles?.Application;

        /// <summary>
        /// The sets of angles parameter.
        /// </summary>
        public ITPSSetsOfAnglesParameter TPSSetsOfAnglesParameter => TPSSetsOfAnglesApplication?.Parameter;

        /// <summary>
        /// Gets the TPS settings.
        /// </summary>
        /// <value>The TPS settings.</value>
        public ISettingGovernor<TPSSettings> TPSSettings => tpsSettings.Value;

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        public override ISettingGovernor<UnitSettings> UnitSettings => unitSettings.Value;

        /// <summary>
        /// Gets or sets a value indicating whether the tolerances are used.
        /// </summary>
        public bool UseTolerance
        {
            get => useTolerance;

            set
            {
                // Only a real change goes on to the parameter flags, so setting the current value
                // leaves any individually changed flags untouched.
                if (useTolerance != value)
                {
                    useTolerance = value;
                }
                else
                {
                    return;
                }

                // Without a loaded sets of angles there is no parameter to update; the new value
                // is still kept and is applied only on a later change.
                if (TPSSetsOfAnglesParameter == null)
                {
                    return;
                }
                // One switch drives all six tolerance flags, face difference and residual for
                // horizontal angle, vertical angle and slope distance, so they end up equal.
                TPSSetsOfAnglesParameter.UseHorizontalAngleFaceDifference = value;
                TPSSetsOfAnglesParameter.UseHorizontalAngleResidual = value;
                TPSSetsOfAnglesParameter.UseSlopeDistanceFaceDifference = value;
                TPSSetsOfAnglesParameter.UseSlopeDistanceResidual = value;
                TPSSetsOfAnglesParameter.UseVerticalAngleFaceDifference = value;
                TPSSetsOfAnglesParameter.UseVerticalAngleResidual = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is updated.
        /// </summary>
        /// <value><c>true</c> if this instance is updated; otherwise, <c>false</c>.</value>
        internal bool IsUpdated
        {
            get => isUpdated;

            set
            {
                // Repeated assignments of the same value are ignored; this property raises no
                // event, so readers must poll it.
                if (Equals(isUpdated, value))
                {
                    return;
                }
                isUpdated = value;
            }
        }

        /// <summary>
        /// The ItemsInSoa.
        /// </summary>
        internal BindableCollection<GridViewPointsItemViewModel> ItemsInSoa
        {
            get => itemsSOA;
        }

        /// <summary>
        /// The sets of angles.
        /// </summary>
        internal SetsOfAngles SetsOfAngles
        {
            get => setsOfAngles;
            set
            {
                // The new value is assigned first, because the parameter below is read through it;
                // a null sets of angles yields a null parameter.
                setsOfAngles = value;

                // The field is written rather than the property, so loading data does not
                // overwrite the six loaded flags; the residual flag alone stands for the tolerance
                // switch.
                if (TPSSetsOfAnglesParameter != null)
                {
                    useTolerance = TPSSetsOfAnglesParameter.UseHorizontalAngleResidual;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the info.
        /// </summary>
        internal void UpdateInfo(Dictionary<string, object> info)
        {
            // The info dictionary is passed as the event sender and the arguments are always
            // empty, so handlers must cast the sender to read the data.
            this.InfoChanged?.Invoke(info, EventArgs.Empty);
        }

        /// <summary>
        /// Updates the TPS instrument setup.
        /// </summary>
        internal void UpdateTPSInstrumentSetup(TPSInstrumentSetup tpsInstrumentSetup)
        {
            // A null setup leaves the current view model and IsCreateMode as they are.
            if (tpsInstrumentSetup == null)
            {
                return;
            }
            // The cast assumes Box returns a TPSInstrumentSetupViewModel for this domain type; any
            // other result throws InvalidCastException.
            tpsInstrumentSetupViewModel = (TPSInstrumentSetupViewModel)SproutDomainViewModel.Box(tpsInstrumentSetup);
            // Create mode is set only after a setup was boxed, and nothing here clears it again.
            IsCreateMode = true;
        }

        #endregion
    }
}
