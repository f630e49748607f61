using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presenter for <see cref="IGNSSAntennaCalibration"/>
    /// </summary>
    internal sealed class GNSSAntennaCalibrationPresenter : EntityPresenter<IGNSSAntennaCalibration>
    {
        #region F I E L D S

        private GNSSAntennaCalibrationFlyoutViewModel gnssAntennaCalibrationFlyoutViewModel;
        private GNSSAntennaCalibrationViewModel gnssAntennaCalibrationViewModel;
        private GNSSAntennaViewModel gnssAntennaViewModel;

        #endregion

        #region C O N S T R U C T I O N

        /// <summary>Initializes a new instance of the <see cref="GNSSAntennaCalibrationPresenter" /> class.</summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public GNSSAntennaCalibrationPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        #endregion

        #region O V E R R I D E S

        public override bool CanCreate => false; // GNSS antenna calibration is only created as part of GNSS antenna

        /// <summary>
        /// Only the Parameters flyout can be opened from this presenter.
        /// </summary>
        public override bool CanOpenPropertyFlyout(string parameter) => string.Equals(parameter, PropertyDefinitionKeys.FlyoutTitle_Parameters);

        public override Operation CreateOperation()
        {
            // With no antenna root, or for a predefined calibration, nothing can be saved.
            if (this.gnssAntennaViewModel is null || this.gnssAntennaCalibrationViewModel.IsPredefined)
                return null; // no modification to predefined calibrations (yields null operation)

            // Nothing is emitted when the antenna holds no pending changes.
            if (!this.gnssAntennaViewModel.IsDirty)
                return null;

            // Agency and description are read from the boxed object before Commit, so the
            // comparison below sees the values from before this edit.
            var gnssAntennaCalibrationOriginal = (GNSSAntennaCalibration)this.gnssAntennaCalibrationViewModel.BoxedObject;
            var originalAgencyName = gnssAntennaCalibrationOriginal.Agency;
            var originalDescription = gnssAntennaCalibrationOriginal.Description;
            var compositeOperations = new List<Operation>();

            // Commit comes before building the modify operation so the operation carries the
            // edited antenna state.
            this.gnssAntennaViewModel.Commit(); // Clone IGNSSAntenna
            compositeOperations.Add(Operation.Factory.NewModifyOperation(this.gnssAntennaViewModel));

            // Agency or description changed, update calibrations with the same agency of other GNSS antennas
            if ((!string.Equals(this.gnssAntennaCalibrationViewModel.Agency, originalAgencyName) ||
                 !string.Equals(this.gnssAntennaCalibrationViewModel.Description, originalDescription)) &&
                this.gnssAntennaCalibrationViewModel.HasSourceAgency)
            {
                // This selects other antennas only, and only those holding a calibration with the
                // old agency and a non-empty source agency.
                IEnumerable<GNSSAntenna> gnssAntennaContents = this.DocumentContext.QueryCache.GNSSAntennas
                    .Where(g => !g.IsIdentical(this.gnssAntennaViewModel) &&
                                g.Calibrations.Any(c => string.Equals(originalAgencyName, c.Agency) && !string.IsNullOrEmpty(c.SourceAgency)));
                // One cloning context is shared by all clones so that references across them stay
                // consistent.
                var cloningContext = new CloningContext();
                foreach (var gnssAntennaContent in gnssAntennaContents)
                {
                    var gnssAntennaModified = CloneFactory.Default.Clone<GNSSAntenna>(cloningContext, gnssAntennaContent); // Use cloning context for clone reference consistency

                    // Only the first calibration matching the old agency is renamed on each cloned
                    // antenna.
                    var calibration = gnssAntennaModified.Calibrations.FirstOrDefault(c => string.Equals(originalAgencyName, c.Agency));
                    calibration.Agency = this.gnssAntennaCalibrationViewModel.Agency;
                    calibration.Description = this.gnssAntennaCalibrationViewModel.Description;
                    compositeOperations.Add(Operation.Factory.NewModifyOperation(gnssAntennaContent, gnssAntennaModified));
                }
            }

            // A lone antenna modification yields a single operation; propagated changes make it
            // composite.
            return Operation.Factory.NewSingleOrCompositeOperation(compositeOperations);
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // The fields are refreshed on every call, because the shown view model and root can
            // change between calls.
            gnssAntennaCalibrationViewModel = this.ViewModel as GNSSAntennaCalibrationViewModel;
            this.gnssAntennaViewModel = this.PropertyViewModel.CurrentRootViewModel as GNSSAntennaViewModel;

            if (this.gnssAntennaViewModel is not null)
            {
                // The calibration view model gets its owning antenna before the property
                // definitions are built.
                gnssAntennaCalibrationViewModel.GNSSAntenna = this.gnssAntennaViewModel;

                // set existing IGS names
                var existingIGSNames = this.DocumentContext.QueryCache.GNSSAntennas
                                           .Select(g => g.IGSName)
                                           .ToHashSet(GNSSAntennaIGSNameComparer.Instance);
                existingIGSNames.Remove(this.gnssAntennaViewModel.IGSName); // old IGNSSGeoformat with same name will later be removed, so do not argue against that
                this.gnssAntennaViewModel.ExistingIGSNames = existingIGSNames;
            }

            // Non-editable (specs) or sub-sets with non-editable values
            // means non user entered calibrations except those with source agency -> only root calibrations
            var readOnly = this.gnssAntennaViewModel is null || gnssAntennaCalibrationViewModel.IsPredefined || gnssAntennaCalibrationViewModel.HasSourceAgency || !gnssAntennaCalibrationViewModel.IsUserEntered;
            // A single non-editable calibration on the antenna forces the read-only base set, even
            // when this calibration itself is editable.
            var hasNonEditableCalibrations = this.gnssAntennaViewModel is not null &&
                                             this.gnssAntennaViewModel.Calibrations.Any(c => !c.IsUserEntered() || !string.IsNullOrEmpty(c.SourceAgency)); // e.g. absolute frequency corrections

            // Root calibrations can only be created, i.e. the agency changed to be a new one
            var propertyDefinitions = readOnly | hasNonEditableCalibrations ? this.GetPropertyDefinitions("keys:Sprout.Windows.PropertyViewer.GNSSAntenna.Properties,PropertyDefinitions/Readonly") : this.GetPropertyDefinitions("keys:Sprout.Windows.PropertyViewer.GNSSAntenna.Properties,PropertyDefinitions/Common");

            // Only add antenna sub calibration props
            if (!gnssAntennaCalibrationViewModel.HasSourceAgency)
            {
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("keys:Sprout.Windows.PropertyViewer.GNSSAntenna.Properties,PropertyDefinitions/Antenna_SubCalibration_Common"));
                //El and Azim usefule also for sub correction tables, but not shown for editing in GNSS site log format
                propertyDefinitions.AddRange(readOnly ? this.GetPropertyDefinitions("keys:Sprout.Windows.PropertyViewer.GNSSAntenna.Properties,PropertyDefinitions/Antenna_SubCalibration_ElevationAzimuth_Readonly") :
                                                      this.GetPropertyDefinitions("keys:Sprout.Windows.PropertyViewer.GNSSAntenna.Properties,PropertyDefinitions/Antenna_SubCalibration_ElevationAzimuth"));
            }
            else // Absolute corrections are read-only
            {
                // This is the one definition set added when the calibration has a source agency.
                propertyDefinitions.AddRange(this.GetPropertyDefinitions("keys:Sprout.Windows.PropertyViewer.GNSSAntenna.Properties,PropertyDefinitions/Antenna_AbsoluteCalibration"));
            }

            var additionalCorrectionsFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_AdditionalCorrections };
            // The flyout's read-only state follows the same rule as the grid, so the two never
            // disagree.
#if OTHER_DOMAIN_VERSION
            gnssAntennaCalibrationFlyoutViewModel = new GNSSAntennaCalibrationFlyoutViewModel(gnssAntennaCalibrationViewModel, this.DocumentContext) { IsReadOnly = readOnly };
#endif
            this.RegisterCategoryFlyout(PropertyDefinitionKeys.FlyoutTitle_Parameters, additionalCorrectionsFlyout,
                                        gnssAntennaCalibrationFlyoutViewModel,
                                        Resources.PropertyCategoryName_Parameters,
                                        readOnly ? Resources.FlyoutImageSource_ShowGNSSAdditionalCorrections : Resources.FlyoutImageSource_EditGNSSAdditionalCorrections,
                                        readOnly ? Resources.Tooltip_Show_AdditionalCorrections : Resources.Tooltip_Edit_AdditionalCorrections);

            // Once a correction kind is chosen, Undefined is no longer offered as a choice.
            if (gnssAntennaCalibrationViewModel.CorrectionKind != AntennaCorrectionKind.Unknown)
                gnssAntennaCalibrationViewModel.CorrectionKindViewModel.DisplayPredicate = o => (AntennaCorrectionKind)o != AntennaCorrectionKind.Unknown;


            // Determine existing set names for existing agencies
            if (gnssAntennaCalibrationViewModel.HasSourceAgency && this.DocumentContext != null)
            {
                // The set-name comparer keeps one calibration per set name across all antennas.
                var allCalibrations = new HashSet<IGNSSAntennaCalibration>(GNSSAntennaCalibrationSetNameComparer.Instance);
                allCalibrations.AddRange(this.DocumentContext.QueryCache.GNSSAntennas.SelectMany(g => g.Calibrations));
                // Set names are compared case-insensitively in the invariant culture.
                gnssAntennaCalibrationViewModel.ExistingCalibrationSetNames = allCalibrations.Select(c => c.GetGNSSAntennaCalibrationSetName()).ToHashSet(StringComparer.InvariantCultureIgnoreCase);

                // Remove own one to not complain modification does not exist in table if name changed
                gnssAntennaCalibrationViewModel.ExistingCalibrationSetNames.Remove(gnssAntennaCalibrationViewModel.GetGNSSAntennaCalibrationSetName());
            }


            // This handler drives the correction table resizing whenever the sub correction switch
            // or azimuth interval changes.
            gnssAntennaCalibrationViewModel.PropertyChanged += OnPropertyChanged;


            return propertyDefinitions;
        }

        #endregion

        #region P R I V A T E ' S

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.gnssAntennaCalibrationViewModel is null) return;
            if (string.Equals(e.PropertyName, "UseSubCorrectionTable"))
            {
                // Refreshing the Count paths makes the grid rebind table sizes that depend on the
                // sub correction switch.
                this.gnssAntennaCalibrationViewModel.Refresh($"{"CalibrationValuesOriginal"}.{"Count"}");
                this.gnssAntennaCalibrationViewModel.Refresh($"{nameof(GNSSAntennaCalibrationViewModel.CalibrationValues)}.{nameof(GNSSAntennaCalibrationViewModel.CalibrationValues.Count)}");
            }
            else if (string.Equals(e.PropertyName, "AzimuthIntervalText"))
            {
                // A changed azimuth interval changes the table's column count and value count, so
                // both bindings are refreshed.
                this.gnssAntennaCalibrationViewModel.Refresh($"{nameof(GNSSAntennaCalibrationViewModel.CalibrationValues)}.{"ColumnCount"}");
                this.gnssAntennaCalibrationViewModel.Refresh($"{nameof(GNSSAntennaCalibrationViewModel.CalibrationValues)}.{nameof(GNSSAntennaCalibrationViewModel.CalibrationValues.Count)}");
            }
            else
                return;
            // This is reached only for the two handled property names; every other change returned
            // above.
            this.UpdateGNSSAntennaFrequencyCalibrationCorections();
        }

        private void UpdateGNSSAntennaFrequencyCalibrationCorections()
        {
            // Update values content if interval dependent sub correction impacted
            if (!(this.gnssAntennaCalibrationViewModel.CurrentGNSSAntennaFrequencyCalibration is GNSSAntennaFrequencyCalibrationViewModel frequencyCalibration)) return;

            // A missing corrections array counts as 0 x 0, so it always differs from the computed
            // size and gets allocated.
            var rowCount = frequencyCalibration.Corrections?.GetLength(0) ?? 0;
            var columnCount = frequencyCalibration.Corrections?.GetLength(1) ?? 0;
            int newM_rowsCount;
            // A zero azimuth interval means no azimuth dependence, so a single row is used and the
            // division below is skipped.
            if (MathPrecision.AlmostZero(this.gnssAntennaCalibrationViewModel.AzimuthInterval.ToAngle(AngularUnit.Radians)))
                newM_rowsCount = 1;
            else
                newM_rowsCount = (int)(System.Math.Ceiling(System.Math.PI * 2 / this.gnssAntennaCalibrationViewModel.AzimuthInterval) + 1); // at the end the sub correction has to have the same values as at the beginning!
            // Column count spans zenith 0 to π/2 inclusive. For example, an interval of π/36 gives
            // ceil(18) + 1 = 19 columns.
            var newColumnCount = (int)System.Math.Ceiling(System.Math.PI / 2 / this.gnssAntennaCalibrationViewModel.ZenithInterval) + 1;

            // Update values content
            if (columnCount != newColumnCount || rowCount != newM_rowsCount)
            {
                foreach (var frequency in this.gnssAntennaCalibrationViewModel.CalibrationValues.Values)
                    frequency.Corrections = new double[newM_rowsCount, newColumnCount];
            }
        }

        #endregion

    }
}
