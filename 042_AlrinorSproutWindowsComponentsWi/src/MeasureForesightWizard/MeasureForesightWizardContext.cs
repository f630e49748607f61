/*
 * Keeps the state of a wizard that attaches a new measure-foresight application to a TPS
 * instrument setup. UpdateTPSInstrumentSetup wraps the setup in a view model, builds an
 * application whose parameter comes from the current TPS settings, adds it to the setup's
 * application list and reads the tolerance flag back from it. After that, the UseTolerance setter
 * pushes one value to all six face-difference and residual switches of that parameter. Setting
 * governors and the transformation provider are resolved lazily through their properties.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;

using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Tps;

using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard
{
    public partial class MeasureForesightWizardContext : DocumentContext.DocumentContext
    {
        /// <summary>
        /// Each governor is resolved only when its property is first read; TPSSettings.Current
        /// supplies the defaults for a new application's parameter.
        /// </summary>
        private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;
        private readonly Lazy<ISettingGovernor<TPSSettings>> tpsSettings;
        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;

        private ObservationKind observationKind;
        private bool useTolerance;
        /// <summary>
        /// Only UpdateTPSInstrumentSetup sets this, to true; no code here sets it back to false.
        /// </summary>
        private bool isCreateMode;

        private TPSInstrumentSetupViewModel tpsInstrumentSetupViewModel;
        private TPSMeasureForesightApplicationViewModel tpsMeasureForesightApplicationViewModel;
        private readonly Lazy<ITransformationSetProvider> transformationSetProvider;

        public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings
        {
            get
            {
                return this.coordinateSystemSettings.Value;
            }
        }

        public bool IsCreateMode
        {
            get
            {
                return this.isCreateMode;
            }

            set
            {
                this.isCreateMode = value;
            }
        }

        public ObservationKind ObservationKind
        {
            get
            {
                return this.observationKind;
            }

            set
            {
                if (!Equals(this.observationKind, value))
                {
                    this.observationKind = value;
                }
            }
        }

        public TPSInstrumentSetupViewModel TPSInstrumentSetupViewModel
        {
            get
            {
                return this.tpsInstrumentSetupViewModel;
            }

            private set
            {
                this.tpsInstrumentSetupViewModel = value;
            }
        }

        public TPSMeasureForesightApplicationViewModel TPSMeasureForesightApplicationViewModel
        {
            get
            {
                return this.tpsMeasureForesightApplicationViewModel;
            }

            private set
            {
                this.tpsMeasureForesightApplicationViewModel = value;
            }
        }

        public TPSMeasureForesightParameterViewModel TPSMeasureForesightParameterViewModel
        {
            get
            {
                // Yields null when no application has been created yet or when its Parameter is
                // not of this view-model type, so callers must check for null.
                return this.TPSMeasureForesightApplicationViewModel?.Parameter as TPSMeasureForesightParameterViewModel;
            }
        }

        public ISettingGovernor<TPSSettings> TPSSettings
        {
            get
            {
                return this.tpsSettings.Value;
            }
        }

        public override ISettingGovernor<UnitSettings> UnitSettings
        {
            get
            {
                return this.unitSettings.Value;
            }
        }

        public bool UseTolerance
        {
            get
            {
                return this.useTolerance;
            }

            set
            {
                // Acts only on a change, so assigning the value the field already holds does not
                // bring the six parameter flags back into line if they have drifted apart.
                if (!Equals(this.useTolerance, value))
                {
                    this.useTolerance = value;
                    // Before UpdateTPSInstrumentSetup has run there is no parameter, so only the
                    // field changes and the flags stay as they are.
                    if (this.TPSMeasureForesightParameterViewModel != null)
                    {
                        this.TPSMeasureForesightParameterViewModel.UseHorizontalAngleFaceDifference = value;
                        this.TPSMeasureForesightParameterViewModel.UseHorizontalAngleResidual = value;

                        this.TPSMeasureForesightParameterViewModel.UseVerticalAngleFaceDifference = value;
                        this.TPSMeasureForesightParameterViewModel.UseVerticalAngleResidual = value;

                        this.TPSMeasureForesightParameterViewModel.UseSlopeDistanceFaceDifference = value;
                        this.TPSMeasureForesightParameterViewModel.UseSlopeDistanceResidual = value;
                    }
                }
            }
        }

        internal Lazy<ITransformationSetProvider> TransformationSetProvider
        {
            get
            {
                return this.transformationSetProvider;
            }
        }

        /// <summary>
        /// A null setup is ignored and leaves every property unchanged.
        /// </summary>
        public void UpdateTPSInstrumentSetup(TPSInstrumentSetup tpsInstrumentSetup)
        {
            if (tpsInstrumentSetup != null)
            {
                this.IsCreateMode = true;

                this.TPSInstrumentSetupViewModel = (TPSInstrumentSetupViewModel)SproutDomainViewModel.Box(tpsInstrumentSetup);
                // The new application's parameter is built from the current TPS settings, and its
                // timestamp is the local time at creation.
                this.TPSMeasureForesightApplicationViewModel= TPSInstrumentSetupViewModel.TryBoxAdditional<TPSMeasureForesightApplicationViewModel>(
                    new TPSMeasureForesightApplication()
                    {
                        Parameter = Alrinor.Sprout.Dom.Persistence.Settings.TPSSettings.CreateMeasureForesightParameter(this.TPSSettings.Current),
                        DateTime = DateTime.Now,
                    });

                // Creates the list on demand so that the Add below works on a setup that has no
                // applications yet.
                if (TPSInstrumentSetupViewModel.MeasureForesightApplications == null)
                {
                    TPSInstrumentSetupViewModel.MeasureForesightApplications = new List<ITPSMeasureForesightApplication>();
                }

                // Each call appends one more application, so calling this twice with the same
                // setup leaves two applications in its list.
                TPSInstrumentSetupViewModel.MeasureForesightApplications.Add(TPSMeasureForesightApplicationViewModel);

                if (this.TPSMeasureForesightParameterViewModel != null)
                {
                    // Writes the field and not the property, so the setter does not overwrite the
                    // parameter's flags; the horizontal-angle face-difference flag alone sets the
                    // initial tolerance state.
                    this.useTolerance = this.TPSMeasureForesightParameterViewModel.UseHorizontalAngleFaceDifference;
                }
            }
        }
    }
}
