using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;


namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(GNSSAntennaCalibrationMetadata))]
    public class GNSSAntennaCalibrationViewModel : SproutDomainViewModel, IValidationRuleProvider, IGNSSAntennaCalibration, IMetadataProvider, IEquatable<IGNSSAntennaCalibration>
    {
        private IDataSource dataSource;
        private DateTime calibrated;
        private string agency;
        private AntennaCalibrationMethod method;
        private AntennaCorrectionKind correctionKind;
        private GNSSAntennaCalibrationFlags calibrationFlags;
        private string description;
        private string sourceAgency;
        private IGNSSAntenna gnssAntenna;
        private IList<GNSSFrequency> gnssFrequencies;

        protected GNSSAntennaCalibrationViewModel() {
            // Hand-written code starts here:

            // Set default values for the intervals and zenith limits
            azimuthInterval = double.NaN;
            zenithInterval = double.NaN;
            minZenith = double.NaN;
            maxZenith = double.NaN;

            methodViewModel = new Lazy<EnumViewModel>(CreateMethodViewModel);
            correctionKindViewModel = new Lazy<EnumViewModel>(CreateCorrectionKindViewModel);

            // Hand-written code ends here.
        }

        public GNSSAntennaCalibrationViewModel(GNSSAntennaCalibration boxedObject) : this() {
            if (boxedObject == null) throw new ArgumentNullException("boxedObject");
            BoxedObject = boxedObject;
        }

        public IDataSource DataSource {
            get { return dataSource; }
            set {
                if (ReferenceEquals(value, dataSource)) return;
                dataSource = value;
                RaisePropertyChangedEvent("DataSource");
            }
        }

        public DateTime Calibrated {
            get { return calibrated; }
            set {
                if (!Equals(value, calibrated)) {
                    calibrated = value;
                    RaisePropertyChangedEvent(nameof(Calibrated));
                }
            }
        }

        public string Agency {
            get { return agency; }
            set {
                if (Equals(value, agency)) return;
                agency = value;
                RaisePropertyChangedEvent(nameof(Agency));
            }
        }

        public string CalibrationSetName {
            get {
                // Hand-written code starts here:
                return GNSSAntennaCalibrationExtensions.GetGNSSAntennaCalibrationSetName(this);
                // Hand-written code ends here.
            }
        }

        private Lazy<EnumViewModel> methodViewModel;
        public EnumViewModel MethodViewModel
        {
            get
            {
                return methodViewModel.Value;
            }
        }

        public AntennaCalibrationMethod Method {
            get { return method; }
            set {
				method = value;
                RaisePropertyChangedEvent(nameof(Method));
                if (methodViewModel.IsValueCreated)
                {
                    methodViewModel.Value.Value = method;
                }
            }
        }

        private Lazy<EnumViewModel> correctionKindViewModel;
        public EnumViewModel CorrectionKindViewModel
        {
            get
            {
                return correctionKindViewModel.Value;
            }
        }

        public AntennaCorrectionKind CorrectionKind
        {
            get { return correctionKind; }
            set
            {
                correctionKind = value;
                RaisePropertyChangedEvent(nameof(CorrectionKind));
                if (correctionKindViewModel.IsValueCreated)
                {
                    correctionKindViewModel.Value.Value = correctionKind;
                }
            }
        }

        private static readonly List<double> ZenithValues = new List<double> { 5, 10, 15, 30, 45, 90 };

        private static readonly GNSSFrequency UndefinedGNSSFrequency = new GNSSFrequency(SatelliteSystem.Unknown, FrequencyBand.Unknown);
        private GNSSFrequency currentGNSSFrequency;

        private IList<GNSSFrequency> GNSSFrequencies {
            get {
                if (gnssFrequencies == null)
                    InitializeGNSSFrequencies();
                return gnssFrequencies;
            }
        }

        private EnumViewModel frequencyBandEnumViewModel;
        private HashSet<FrequencyBand> frequencyBands;

        public IList<EnumValue> FrequencyBandValues {
            get {
                if (frequencyBandEnumViewModel == null)
                    frequencyBandEnumViewModel = new EnumViewModel(typeof(FrequencyBand), FrequencyBand.Unknown);
                return frequencyBandEnumViewModel.Values.Where(enumValue => DisplayFilterFrequencyBand(enumValue.Value)).ToList();
            }
        }

        public FrequencyBand CurrentFrequencyBand {
            get { return CurrentGNSSFrequency.FrequencyBand; }
            set {
                if (CurrentGNSSFrequency.FrequencyBand == value)
                    return;
                var frequency = GNSSFrequencies.FirstOrDefault(f => Equals(f.System, CurrentSatelliteSystem) && Equals(f.FrequencyBand, value));
                if (Equals(frequency, UndefinedGNSSFrequency) && !IsPredefined && value != FrequencyBand.Unknown) {
                    frequency = new GNSSFrequency(CurrentSatelliteSystem, value);
                    // Update the range of available frequencies
                    GNSSFrequencies.Add(frequency);
                }
                CurrentGNSSFrequency = frequency;
                RaisePropertyChangedEvent(nameof(FrequencyBandValues));
                RaisePropertyChangedEvent(nameof(CurrentFrequencyBand));
            }
        }
        
        public GNSSFrequency CurrentGNSSFrequency {
            get {
                if (gnssFrequencies == null)
                    InitializeGNSSFrequencies();
                return currentGNSSFrequency;
            }
            set {
                if (Equals(currentGNSSFrequency, value))
                    return;
                currentGNSSFrequency = value;
                RefreshFrequencyBands();
                RaisePropertyChangedEvent(nameof(CurrentGNSSFrequency));
                RaisePropertyChangedEvent(nameof(CurrentFrequencyBand));
                RaisePropertyChangedEvent(nameof(CurrentSatelliteSystem));
                RaisePropertyChangedEvent(nameof(CurrentGNSSAntennaFrequencyCalibration));
            }
        }

        public IGNSSAntennaFrequencyCalibration CurrentGNSSAntennaFrequencyCalibration {
            get {
                if (CalibrationValues.ContainsKey(CurrentGNSSFrequency))
                    return CalibrationValues[CurrentGNSSFrequency];
                return null;
            }
        }

        private EnumViewModel satelliteSystemEnumViewModel;
        private HashSet<SatelliteSystem> satelliteSystems;

        private IEnumerable<SatelliteSystem> SatelliteSystems {
            get {
                if (gnssFrequencies == null)
                    InitializeGNSSFrequencies();
                if (satelliteSystems == null) {
                    satelliteSystems = new HashSet<SatelliteSystem>();
                    foreach (var frequency in GNSSFrequencies)
                        satelliteSystems.Add(frequency.System);
                }
                return satelliteSystems;
            }
        }

        public IList<EnumValue> SatelliteSystemValues {
            get {
                if (satelliteSystemEnumViewModel == null)
                    satelliteSystemEnumViewModel = new EnumViewModel(typeof(SatelliteSystem), SatelliteSystem.Unknown);
                return satelliteSystemEnumViewModel.Values.Where(enumValue => DisplayFilterSatelliteSystem(enumValue.Value)).ToList();
            }
        }

        public SatelliteSystem CurrentSatelliteSystem {
            get { return CurrentGNSSFrequency.System; }
            set {
                if (CurrentGNSSFrequency.System == value)
                    return;
                var gnssFrequency = GNSSFrequencies.FirstOrDefault(f => Equals(f.System, value));
                if (Equals(gnssFrequency, UndefinedGNSSFrequency) && !IsPredefined && value != SatelliteSystem.Unknown) {
                    // Update the range of available frequencies
                    var validFrequencyBands = GetValidFrequencyBands(value);
                    if (validFrequencyBands != null)
                    {
                        foreach (var frequencyBand in validFrequencyBands)
                            GNSSFrequencies.Add(new GNSSFrequency(value, frequencyBand));
                        gnssFrequency = GNSSFrequencies.FirstOrDefault(f => Equals(f.System, value));
                    }
                }
                CurrentGNSSFrequency = gnssFrequency;
                RaisePropertyChangedEvent(nameof(CurrentSatelliteSystem));
                RaisePropertyChangedEvent(nameof(FrequencyBandValues));
                RaisePropertyChangedEvent(nameof(CurrentFrequencyBand));
            }
        }

        public IGNSSAntenna GNSSAntenna {
            get { return gnssAntenna; }
            set {
                gnssAntenna = value;
                RaisePropertyChangedEvent(nameof(GNSSAntenna));
            }
        }

        public GNSSAntennaCalibrationFlags CalibrationFlags {
            get { return calibrationFlags; }
            set {
                if (Equals(value, calibrationFlags))
                    return;
                calibrationFlags = value;
                RaisePropertyChangedEvent(nameof(CalibrationFlags));
            }
        }

        private double azimuthInterval;
        public double AzimuthInterval {
            get { return azimuthInterval; }
            set {
                if (Equals(value, azimuthInterval)) return;
                azimuthInterval = value;
                RaisePropertyChangedEvent(nameof(AzimuthInterval));
            }
        }

        public double DisplayedAzimuthInterval {
            get {
                return MathPrecision.AlmostZero(AzimuthInterval) ? (360.0).ToRawAngleInUnit(AngularUnit.DecimalDegrees) : AzimuthInterval.ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            }
            set {
                var newValue = (System.Math.Round(value / 5.0) * 5.0).ToRawAngle(AngularUnit.DecimalDegrees);
                AzimuthInterval = newValue;
            }
        }

        public double NormalizedAzimuthInterval {
            get { return MathPrecision.AlmostZero(AzimuthInterval) ? (360.0).ToRawAngle(AngularUnit.DecimalDegrees) : AzimuthInterval; }
        }

        private double zenithInterval;
        public double ZenithInterval {
            get { return zenithInterval; }
            set {
                if (Equals(value, zenithInterval)) return;
                zenithInterval = value;
                RaisePropertyChangedEvent(nameof(ZenithInterval));
            }
        }

        public double DisplayedZenithInterval {
            get {
                return ZenithInterval.ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            }
            set {
                var x = value;
                ZenithSmallChange = ZenithValues.OrderBy(z => System.Math.Abs(z - x)).First();
                var newValue = (System.Math.Round(value / ZenithSmallChange) * ZenithSmallChange);
                ZenithInterval = newValue.ToRawAngle(AngularUnit.DecimalDegrees);
                RaisePropertyChangedEvent(nameof(ZenithSmallChange));
            }
        }

        private double minZenith;
        public double MinZenith {
            get { return minZenith; }
            set {
                if (Equals(value, minZenith)) return;
                minZenith = value;
                RaisePropertyChangedEvent(nameof(MinZenith));
            }
        }

        private double maxZenith;
        public double MaxZenith {
            get { return maxZenith; }
            set {
                if (Equals(value, maxZenith)) return;
                maxZenith = value;
                RaisePropertyChangedEvent(nameof(MaxZenith));
            }
        }

        private IDictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration> calibrationValues;
        public IDictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration> CalibrationValues {
            get { return calibrationValues; }
            set {
                if (!Equals(value, calibrationValues)) {
                    calibrationValues = value;
                    RaisePropertyChangedEvent(nameof(CalibrationValues));
                }
            }
        }

        public string Description {
            get { return description; }
            set {
                if (Equals(value, description)) return;
                description = value;
                RaisePropertyChangedEvent(nameof(Description));
            }
        }

        public string SourceAgency {
            get { return sourceAgency; }
            set {
				if (Equals(value, sourceAgency)) return;
				sourceAgency = value;
                RaisePropertyChangedEvent(nameof(SourceAgency));
            }
        }

        public bool HasSourceAgency {
            get { return !string.IsNullOrEmpty(SourceAgency); }
        }

        public string SourceCalibrationSetName {
            get {
                // Hand-written code starts here:
                if (!string.Equals(Agency, SourceAgency, StringComparison.OrdinalIgnoreCase)) {
                    return GNSSAntennaCalibrationExtensions.GetSourceGNSSAntennaCalibrationSetName(this);
                }
                // Hand-written code ends here.
                return string.Empty;
            }
        }

        private double zenithSmallChange;
        public double ZenithSmallChange {
            get { return zenithSmallChange; }
            private set {
                zenithSmallChange = value;
            }
        }

        private HashSet<string> existingCalibrationSetNames;
        public HashSet<string> ExistingCalibrationSetNames {
            get { return existingCalibrationSetNames; }
            set { existingCalibrationSetNames = value; }
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules() {
            yield return
                ValidationRuleContainer.Simple(this, "Agency", ValidateAgencyName);
        }

        // Hand-written code starts here:

        public bool IsPredefined {
            get {
                return GNSSAntennaCalibrationExtensions.IsPredefined(this);
            }
        }

        public bool IsUserEntered {
            get {
                return GNSSAntennaCalibrationExtensions.IsUserEntered(this);
            }
        }

        public string Type {
            get {
                if (double.IsNaN(ZenithInterval))
                    return Resources.AdditionalCorrections_None;
                if (!double.IsNaN(AzimuthInterval) && AzimuthInterval.ToAngleInUnit(AngularUnit.DecimalDegrees) > 0.0)
                    return Resources.AdditionalCorrections_ElevationAndAzimuth;
                return Resources.AdditionalCorrections_Elevation;
            }
        }

        public void Refresh(string propertyName) {
            RaisePropertyChangedEvent(propertyName);
        }

        private static IList<FrequencyBand> GetValidFrequencyBands(SatelliteSystem satelliteSystem) {
            switch (satelliteSystem) {
                case SatelliteSystem.GPS:
                    return new List<FrequencyBand> {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.L2C
                    };
                case SatelliteSystem.Glonass:
                    return new List<FrequencyBand> {
                        FrequencyBand.L1,
                        FrequencyBand.L2
                    };
                case SatelliteSystem.Galileo:
                    return new List<FrequencyBand> {
                        FrequencyBand.L1,
                        FrequencyBand.L2C,
                        FrequencyBand.E5a,
                        FrequencyBand.E5b,
                        FrequencyBand.E5ab
                    };
                case SatelliteSystem.QZSS:
                    return new List<FrequencyBand> {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.E5ab
                    };
                case SatelliteSystem.SBAS:
                    return new List<FrequencyBand> {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.L2C
                    };
                case SatelliteSystem.Beidou:
                    return new List<FrequencyBand> {
                        FrequencyBand.L1,
                        FrequencyBand.L2C
                    };
            }
            return null;
        }

        private bool DisplayFilterFrequencyBand(object value) {
            var freqBand = (FrequencyBand) value;
            // User entered calibrations may choose any valid frequency band of the current system
            if (!IsPredefined && !HasSourceAgency && IsUserEntered) {
                var validFrequencyBands = GetValidFrequencyBands(CurrentSatelliteSystem);
                return validFrequencyBands != null && validFrequencyBands.Contains(freqBand);
            }
            // System is undefined, field should be disabled
            if (CurrentSatelliteSystem == SatelliteSystem.Unknown)
                return false;
            return GNSSFrequencies.Any(gf => gf.System == CurrentSatelliteSystem && gf.FrequencyBand == freqBand);
        }

        private bool DisplayFilterSatelliteSystem(object value) {
            var sys = (SatelliteSystem) value;
            if (IsPredefined || HasSourceAgency || !IsUserEntered)
                return SatelliteSystems.Contains(sys);
            // User entered calibrations are allowed to change to another supported satellite system
            switch (sys) {
                case SatelliteSystem.GPS:
                case SatelliteSystem.Glonass:
                case SatelliteSystem.Galileo:
                case SatelliteSystem.QZSS:
                case SatelliteSystem.SBAS:
                case SatelliteSystem.Beidou:
                    return IsUserEntered;
            }
            return false;
        }

        private void InitializeGNSSFrequencies() {
            gnssFrequencies = CalibrationValues?.Keys.ToList() ?? new List<GNSSFrequency> {UndefinedGNSSFrequency};
            currentGNSSFrequency = GNSSFrequencies.FirstOrDefault();
        }
        
        private void RefreshFrequencyBands()
        {
            if (gnssFrequencies == null)
                InitializeGNSSFrequencies();
            if (frequencyBands != null)
                return;

            frequencyBands = new HashSet<FrequencyBand>();
            foreach (var gnssFrequency in GNSSFrequencies) {
                if (gnssFrequency.System != CurrentSatelliteSystem)
                    continue;

                frequencyBands.Add(gnssFrequency.FrequencyBand);
            }
        }

        private string ValidateAgencyName() {
            return string.IsNullOrEmpty(Agency) || (ExistingCalibrationSetNames != null && ExistingCalibrationSetNames.Contains(CalibrationSetName)) ? Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists : string.Empty;
        }

        public bool Equals(IGNSSAntennaCalibration other)
        {
            return GNSSAntennaCalibrationMetadata.AreEqual(this, other);
        }
        
        private void UpdateMethod(object sender, PropertyChangedEventArgs e)
        {
            method = (AntennaCalibrationMethod)methodViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(Method));
        }

        private EnumViewModel CreateMethodViewModel()
        {
            var viewModel = new EnumViewModel(typeof(AntennaCalibrationMethod), method);
            viewModel.PropertyChanged += UpdateMethod;
            return viewModel;
        }

        private void UpdateCorrectionKind(object sender, PropertyChangedEventArgs e)
        {
            correctionKind = (AntennaCorrectionKind)correctionKindViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(CorrectionKind));
        }

        private EnumViewModel CreateCorrectionKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(AntennaCorrectionKind), correctionKind);
            viewModel.PropertyChanged += UpdateCorrectionKind;
            return viewModel;
        }

        // Hand-written code ends here.
    }
}
