/*
 * Backs an adjustment-parameter screen whose editable values live in a shared AdjustmentSettings
 * object taken from the IoC container, not in fields of its own. Each property setter writes
 * straight into that object and then passes the mediator's CheckIfChanged an expression naming the
 * settings member. Names the mediators report come back through PropertyChangedHandler and are
 * raised as Caliburn notifications. When a mediator signals refreshed settings, SettingsChanged
 * copies every value back through the same setters, and ProjectSettingsChanged pulls dimension,
 * coordinate system and height kind from the project settings. SetDefaultValues asks the user
 * first and then writes freshly initialised defaults through the setters. Order matters: the
 * mediators must exist before any setter runs, and the height kind must be applied after the
 * coordinate system, whose setter overwrites it.
 */
namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using Caliburn.Micro;
    using Alrinor.Sprout.Configuration;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Properties;
    using Alrinor.Sprout.Windows.Adjustment.ViewModels;


    /// <summary>
    /// Caliburn Screen whose public value properties read and write the mediator's settings on
    /// every access, so a binding always sees the current shared value and never a cached copy. The
    /// EnumViewModel properties supply the view's choice lists, while the Selected* properties hold
    /// the chosen enum value inside the settings object.
    /// </summary>
    public sealed class AdjustmentParameterViewModel : Screen
    {
        /// <summary>
        /// Holds the AdjustmentSettings instance resolved from the container. Nearly every property
        /// here reads and writes its Settings member directly, so replacing this field or its
        /// Settings object changes what every binding shows.
        /// </summary>
        private readonly PersistenceSettingMediator<AdjustmentSettings> settingsMediator;
        /// <summary>
        /// The only coordinate system offered in CoordinateSystems, and the one SettingsChanged
        /// always selects.
        /// </summary>
        private readonly CoordinateSystemViewModel localSystemViewModel;
        /// <summary>
        /// Wraps the ProjectSettings from the container. Its refresh callback drives dimension,
        /// coordinate system and height kind, and the ProjectSettings property hands out its
        /// Settings member.
        /// </summary>
        private readonly PersistenceSettingMediator<ProjectSettings> projectSettingsMediator;

        /// <summary>
        /// The defaults below go through the property setters, so they are written into the shared
        /// settings object from the container and overwrite whatever values it held when this
        /// screen was created.
        /// </summary>
        public AdjustmentParameterViewModel()
        {
            // Both mediators are built first because every setter called below dereferences
            // settingsMediator.Settings; moving a default assignment above them would throw a
            // NullReferenceException. Both receive the same PropertyChangedHandler, and the third
            // argument is the callback run when that mediator refreshes its settings.
            this.settingsMediator = new PersistenceSettingMediator<AdjustmentSettings>(
                IoC.Get<AdjustmentSettings>(),
                this.PropertyChangedHandler,
                this.SettingsChanged);

            this.projectSettingsMediator = new PersistenceSettingMediator<ProjectSettings>(
                IoC.Get<ProjectSettings>(),
                this.PropertyChangedHandler,
                this.ProjectSettingsChanged);

            // Each choice list is built from its enum's member values, and the matching default is
            // written straight after it. The TPS and GNSS lists are separate EnumViewModel
            // instances even where they wrap the same enum, so each control gets its own list
            // object.
            this.StandardDeviationUsages = new EnumViewModel(typeof(StandardDeviationUsage).GetEnumMemberValues());
            this.SelectedTPSStandardDeviationUsage = StandardDeviationUsage.A;

            this.GNSSStandardDeviationUsages = new EnumViewModel(typeof(StandardDeviationUsage).GetEnumMemberValues());
            this.SelectedGNSSStandardDeviationUsage = StandardDeviationUsage.A;

            this.CentringAndHeightErrorsUsages = new EnumViewModel(typeof(CentringAndHeightErrorUsage).GetEnumMemberValues());
            this.SelectedTPSCentringAndHeightErrorsUsage = CentringAndHeightErrorUsage.RequiredForStochastics;

            this.GNSSCentringAndHeightErrorsUsages = new EnumViewModel(typeof(CentringAndHeightErrorUsage).GetEnumMemberValues()); 
            this.SelectedGNSSCentringAndHeightErrorsUsage = CentringAndHeightErrorUsage.RequiredForStochastics;

            // The statistical-test defaults are written the same way, each through its setter into
            // the shared settings.
            this.PowerOfTestValues = new EnumViewModel(typeof(PowerOfTest).GetEnumMemberValues());
            this.SelectedPowerOfTest = PowerOfTest.Pt_0_9;

            this.LevelofSignificanceValues = new EnumViewModel(typeof(LevelOfSignificance).GetEnumMemberValues());
            this.SelectedLevelOfSignificance = LevelOfSignificance.Alpha_0_05;

            this.AposterioriValues = new EnumViewModel(typeof(AposterioriUsage).GetEnumMemberValues());
            this.SelectedSigmaAposteriori = AposterioriUsage.UseSigmaApriori;

            this.AdjustmentDimensions = new EnumViewModel(typeof(DimensionKind).GetEnumMemberValues());
            // ToList makes a separate list of the dimension values for bindings that need an
            // IList, so later changes to AdjustmentDimensions.Values do not show up in it. Cast
            // throws InvalidCastException if any value is not an EnumValue.
            this.AdjustmentDimensionsValues = this.AdjustmentDimensions.Values.Cast<EnumValue>().ToList();

            // The refraction, rotation, scale and scale-correction usage lists all wrap
            // ParameterUsage but are separate instances, one per control.
            this.VerticalRefractionUsages = new EnumViewModel(typeof(ParameterUsage).GetEnumMemberValues());
            this.RotationXUsage = new EnumViewModel(typeof(ParameterUsage).GetEnumMemberValues());
            this.RotationYUsage = new EnumViewModel(typeof(ParameterUsage).GetEnumMemberValues());
            this.RotationZUsage = new EnumViewModel(typeof(ParameterUsage).GetEnumMemberValues());
            this.ScaleFactorUsage = new EnumViewModel(typeof(ParameterUsage).GetEnumMemberValues());
            this.ScaleFactorCorrectionUsages = new EnumViewModel(typeof(ParameterUsage).GetEnumMemberValues());
            this.HeightKinds = new EnumViewModel(typeof(HeightKind).GetEnumMemberValues());
            this.AdjustmentKnownStationStochasticsKind = new EnumViewModel(typeof(KnownStationStochasticsKind).GetEnumMemberValues());
            // Same separate-list copy as AdjustmentDimensionsValues, here for the known-station
            // stochastics choices.
            this.AdjustmentKnownStationStochasticsKindValues = this.AdjustmentKnownStationStochasticsKind.Values.Cast<EnumValue>().ToList();

            this.SelectedGNSSCentringAndHeightErrorsUsage = CentringAndHeightErrorUsage.RequiredForStochastics;

            // CoordinateSystems holds only this one entry. SelectedCoordinateSystem can therefore
            // resolve to nothing else, and ProjectSettingsChanged can match no other kind.
            this.localSystemViewModel = new CoordinateSystemViewModel();
            this.CoordinateSystems = new List<AdjustmentCoordinateSystemViewModel> { this.localSystemViewModel };

            // No coordinate system is chosen in the constructor, so SelectedCoordinateSystem
            // reflects whatever kind the shared settings already store.
            this.SelectedAdjustmentDimension = DimensionKind.TwoAndAHalfD;

            this.SelectedAdjustmentKnownStationStochasticsKind = KnownStationStochasticsKind.Automatic;
        }

        public EnumViewModel AdjustmentDimensions { get; }

        public IList<EnumValue> AdjustmentDimensionsValues { get; }

        public EnumViewModel AdjustmentKnownStationStochasticsKind { get; }

        public IList<EnumValue> AdjustmentKnownStationStochasticsKindValues { get; }

        public EnumViewModel AposterioriValues { get; }

        /// <summary>
        /// Stored with no range check: any double, including zero, negative or NaN, is written as
        /// given before CheckIfChanged runs. SetDefaultValues resets it, but SettingsChanged does
        /// not copy it, so a refresh keeps its current value.
        /// </summary>
        public double AprioriGNSS
        {
            get
            {
                return this.settingsMediator.Settings.AprioriGNSS;
            }

            set
            {
                this.settingsMediator.Settings.AprioriGNSS = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.AprioriGNSS);
            }
        }

        /// <summary>
        /// Like every CanEdit*, CanSelect* and CanSetDefaultValues property here, it returns true
        /// unconditionally, so nothing bound to it is disabled by this view model.
        /// </summary>
        public bool CanEditGNSSCentringAndHeightErrors
        {
            get
            {
                return true;
            }
        }

        public bool CanEditGNSSStandardDeviation
        {
            get
            {
                return true;
            }
        }

        public bool CanEditRotationX
        {
            get
            {
                return true;
            }
        }

        public bool CanEditRotationY
        {
            get
            {
                return true;
            }
        }

        public bool CanEditRotationZ
        {
            get
            {
                return true;
            }
        }

        public bool CanEditScale
        {
            get
            {
                return true;
            }
        }

        public bool CanEditTPSCentringAndHeightErrors
        {
            get
            {
                return true;
            }
        }

        public bool CanEditTPSStandardDeviation
        {
            get
            {
                return true;
            }
        }

        public bool CanSelectHeightKind
        {
            get
            {
                return true;
            }
        }

        public bool CanSelectParameters
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Caliburn.Micro pairs a Can-prefixed property with the action of the same name, so this
        /// guards SetDefaultValues; returning true keeps that action available.
        /// </summary>
        public bool CanSetDefaultValues
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Choice list for the TPS centring and height error usage;
        /// GNSSCentringAndHeightErrorsUsages wraps the same enum for the GNSS selection.
        /// </summary>
        public EnumViewModel CentringAndHeightErrorsUsages { get; }

        /// <summary>
        /// Built once in the constructor with the local system as its sole item. It is a plain
        /// List, so adding items later would raise no collection-change notification.
        /// </summary>
        public IList<AdjustmentCoordinateSystemViewModel> CoordinateSystems { get; }

        public EnumViewModel GNSSCentringAndHeightErrorsUsages { get; }

        /// <summary>
        /// The four GNSS centring and height error values are pass-throughs with no validation.
        /// SetDefaultValues and SettingsChanged both write all four right after
        /// SelectedGNSSCentringAndHeightErrorsUsage.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public double GNSSReferenceCentringError
        {
            get { return this.settingsMediator.Settings.GNSSReferenceCentringError; }
            set { this.settingsMediator.Settings.GNSSReferenceCentringError = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.GNSSReferenceCentringError); }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public double GNSSReferenceHeightError
        {
            get { return this.settingsMediator.Settings.GNSSReferenceHeightError; }
            set { this.settingsMediator.Settings.GNSSReferenceHeightError = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.GNSSReferenceHeightError); }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public double GNSSRoverCentringError
        {
            get { return this.settingsMediator.Settings.GNSSRoverCentringError; }
            set { this.settingsMediator.Settings.GNSSRoverCentringError = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.GNSSRoverCentringError); }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public double GNSSRoverHeightError
        {
            get { return this.settingsMediator.Settings.GNSSRoverHeightError; }
            set { this.settingsMediator.Settings.GNSSRoverHeightError = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.GNSSRoverHeightError); }
        }

        public EnumViewModel GNSSStandardDeviationUsages { get; }

        public EnumViewModel HeightKinds { get; }

        /// <summary>
        /// Stored unchecked, so zero or negative values reach the settings object as given.
        /// </summary>
        public double IterationCriteria
        {
            get
            {
                return this.settingsMediator.Settings.IterationCriteria;
            }

            set
            {
                this.settingsMediator.Settings.IterationCriteria = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.IterationCriteria);
            }
        }

        public EnumViewModel LevelofSignificanceValues { get; }

        /// <summary>
        /// Integer stored without bounds: a zero or negative count is accepted here exactly as
        /// typed.
        /// </summary>
        public int MaxNumberOfIterations
        {
            get
            {
                return this.settingsMediator.Settings.MaxNumberOfIterations;
            }

            set
            {
                this.settingsMediator.Settings.MaxNumberOfIterations = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.MaxNumberOfIterations);
            }
        }

        public EnumViewModel PowerOfTestValues { get; }

        /// <summary>
        /// Returns the mediator's Settings without going through NotifyPropertyChanged, so changes
        /// made through this property are not passed to CheckIfChanged by this view model.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get
            {
                return this.projectSettingsMediator.Settings;
            }
        }

        public double RefractionCoefficientCorrection
        {
            get
            {
                return this.settingsMediator.Settings.RefractionCoefficientCorrection;
            }

            set
            {
                this.settingsMediator.Settings.RefractionCoefficientCorrection = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.RefractionCoefficientCorrection);
            }
        }

        /// <summary>
        /// RotationX, RotationY and RotationZ each pair with a Selected*Usage property. The value
        /// and its usage are independent settings members, and setting one does not touch the
        /// other.
        /// </summary>
        public double RotationX
        {
            get
            {
                return this.settingsMediator.Settings.RotationX;
            }

            set
            {
                this.settingsMediator.Settings.RotationX = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.RotationX);
            }
        }

        public EnumViewModel RotationXUsage { get; }

        public double RotationY
        {
            get
            {
                return this.settingsMediator.Settings.RotationY;
            }

            set
            {
                this.settingsMediator.Settings.RotationY = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.RotationY);
            }
        }

        public EnumViewModel RotationYUsage { get; }

        public double RotationZ
        {
            get
            {
                return this.settingsMediator.Settings.RotationZ;
            }

            set
            {
                this.settingsMediator.Settings.RotationZ = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.RotationZ);
            }
        }

        public EnumViewModel RotationZUsage { get; }

        /// <summary>
        /// ScaleFactor and ScaleFactorCorrection are separate settings members, each with its own
        /// usage selection (SelectedScaleFactorUsage and SelectedScaleFactorCorrectionUsage).
        /// </summary>
        public double ScaleFactor
        {
            get
            {
                return this.settingsMediator.Settings.ScaleFactor;
            }

            set
            {
                this.settingsMediator.Settings.ScaleFactor = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.ScaleFactor);
            }
        }

        public double ScaleFactorCorrection
        {
            get
            {
                return this.settingsMediator.Settings.ScaleFactorCorrection;
            }

            set
            {
                this.settingsMediator.Settings.ScaleFactorCorrection = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.ScaleFactorCorrection);
            }
        }

        public EnumViewModel ScaleFactorCorrectionUsages { get; }

        public EnumViewModel ScaleFactorUsage { get; }

        public DimensionKind SelectedAdjustmentDimension
        {
            get
            {
                return this.settingsMediator.Settings.SelectedAdjustmentDimension;
            }

            set
            {
                this.settingsMediator.Settings.SelectedAdjustmentDimension = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.SelectedAdjustmentDimension);
            }
        }

        public KnownStationStochasticsKind SelectedAdjustmentKnownStationStochasticsKind
        {
            get
            {
                return this.settingsMediator.Settings.SelectedAdjustmentKnownStationStochasticsKind;
            }

            set
            {
                this.settingsMediator.Settings.SelectedAdjustmentKnownStationStochasticsKind = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.SelectedAdjustmentKnownStationStochasticsKind);
            }
        }

        /// <summary>
        /// The getter matches by ValueKind against the stored kind and returns null when nothing
        /// matches. With only the local system in the list, any stored kind other than its
        /// ValueKind yields null.
        /// </summary>
        public AdjustmentCoordinateSystemViewModel SelectedCoordinateSystem
        {
            get
            {
                return this.CoordinateSystems.FirstOrDefault(x => x.ValueKind == this.settingsMediator.Settings.SelectedCoordinateSystem);
            }

            set
            {
                // The height kind is derived from the chosen system before the system itself is
                // stored: a two-dimensional system gives NotUsed, any other gives
                // ArbitraryPlanimetricSystem. Any height kind set earlier is overwritten. A null
                // value throws here, before anything is written.
                this.SelectedHeightKind = value.IsTwoDimensional ? HeightKind.NotUsed : HeightKind.ArbitraryPlanimetricSystem;
                
                // Only the kind is stored, not the view model, which is why the getter must look
                // it up again in CoordinateSystems.
                this.settingsMediator.Settings.SelectedCoordinateSystem = value.ValueKind;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.SelectedCoordinateSystem);
            }
        }

        public CentringAndHeightErrorUsage SelectedGNSSCentringAndHeightErrorsUsage
        {
            get
            {
                return this.settingsMediator.Settings.GNSSCentringAndHeightErrorsUsage;
            }

            set
            {
                this.settingsMediator.Settings.GNSSCentringAndHeightErrorsUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.GNSSCentringAndHeightErrorsUsage);
            }
        }

        public StandardDeviationUsage SelectedGNSSStandardDeviationUsage
        {
            get
            {
                return this.settingsMediator.Settings.GNSSStandardDeviationUsage;
            }

            set
            {
                this.settingsMediator.Settings.GNSSStandardDeviationUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.GNSSStandardDeviationUsage);
            }
        }

        /// <summary>
        /// Also written by the SelectedCoordinateSystem setter, so its stored value depends on
        /// which of the two was assigned last.
        /// </summary>
        public HeightKind SelectedHeightKind
        {
            get
            {
                return this.settingsMediator.Settings.SelectedHeightKind;
            }

            set
            {
                this.settingsMediator.Settings.SelectedHeightKind = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.SelectedHeightKind);
            }
        }

        /// <summary>
        /// The Selected* properties map to settings members with different names (this one to
        /// LevelOfSignificance). The expression each setter passes names the settings member, not
        /// this property.
        /// </summary>
        public LevelOfSignificance SelectedLevelOfSignificance
        {
            get
            {
                return this.settingsMediator.Settings.LevelOfSignificance;
            }

            set
            {
                this.settingsMediator.Settings.LevelOfSignificance = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.LevelOfSignificance);
            }
        }

        public PowerOfTest SelectedPowerOfTest
        {
            get
            {
                return this.settingsMediator.Settings.PowerOfTest;
            }

            set
            {
                this.settingsMediator.Settings.PowerOfTest = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.PowerOfTest);
            }
        }

        public ParameterUsage SelectedRefractionCoefficientCorrectionUsage
        {
            get
            {
                return this.settingsMediator.Settings.RefractionCoefficientCorrectionUsage;
            }

            set
            {
                this.settingsMediator.Settings.RefractionCoefficientCorrectionUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.RefractionCoefficientCorrectionUsage);
            }
        }

        public ParameterUsage SelectedRotationXUsage
        {
            get
            {
                return this.settingsMediator.Settings.RotationXUsage;
            }

            set
            {
                this.settingsMediator.Settings.RotationXUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.RotationXUsage);
            }
        }

        public ParameterUsage SelectedRotationYUsage
        {
            get
            {
                return this.settingsMediator.Settings.RotationYUsage;
            }

            set
            {
                this.settingsMediator.Settings.RotationYUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.RotationYUsage);
            }
        }

        public ParameterUsage SelectedRotationZUsage
        {
            get
            {
                return this.settingsMediator.Settings.RotationZUsage;
            }

            set
            {
                this.settingsMediator.Settings.RotationZUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.RotationZUsage);
            }
        }

        public ParameterUsage SelectedScaleFactorCorrectionUsage
        {
            get
            {
                return this.settingsMediator.Settings.ScaleFactorCorrectionUsage;
            }

            set
            {
                this.settingsMediator.Settings.ScaleFactorCorrectionUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.ScaleFactorCorrectionUsage);
            }
        }

        public ParameterUsage SelectedScaleFactorUsage
        {
            get
            {
                return this.settingsMediator.Settings.ScaleFactorUsage;
            }

            set
            {
                this.settingsMediator.Settings.ScaleFactorUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.ScaleFactorUsage);
            }
        }

        public AposterioriUsage SelectedSigmaAposteriori
        {
            get
            {
                return this.settingsMediator.Settings.SigmaAposteriori;
            }

            set
            {
                this.settingsMediator.Settings.SigmaAposteriori = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.SigmaAposteriori);
            }
        }

        public CentringAndHeightErrorUsage SelectedTPSCentringAndHeightErrorsUsage
        {
            get
            {
                return this.settingsMediator.Settings.TPSCentringAndHeightErrorsUsage;
            }

            set
            {
                this.settingsMediator.Settings.TPSCentringAndHeightErrorsUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.TPSCentringAndHeightErrorsUsage);
            }
        }

        public StandardDeviationUsage SelectedTPSStandardDeviationUsage
        {
            get
            {
                return this.settingsMediator.Settings.TPSStandardDeviationUsage;
            }

            set
            {
                this.settingsMediator.Settings.TPSStandardDeviationUsage = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.TPSStandardDeviationUsage);
            }
        }

        /// <summary>
        /// SetDefaultValues and SettingsChanged assign the four TPS standard deviation values right
        /// after SelectedTPSStandardDeviationUsage, always in this same order.
        /// </summary>
        public double StandardDeviationDirection
        {
            get { return this.settingsMediator.Settings.StandardDeviationDirection; }
            set { this.settingsMediator.Settings.StandardDeviationDirection = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.StandardDeviationDirection); }
        }

        /// <summary>
        /// The absolute and relative GNSS baseline values are separate members, and both are
        /// written after SelectedGNSSStandardDeviationUsage by the reset and the refresh.
        /// </summary>
        public double StandardDeviationGNSSBaselineAbsolute
        {
            get { return this.settingsMediator.Settings.StandardDeviationGNSSBaselineAbsolute; }
            set { this.settingsMediator.Settings.StandardDeviationGNSSBaselineAbsolute = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.StandardDeviationGNSSBaselineAbsolute); }
        }

        public double StandardDeviationGNSSBaselineRelative
        {
            get { return this.settingsMediator.Settings.StandardDeviationGNSSBaselineRelative; }
            set { this.settingsMediator.Settings.StandardDeviationGNSSBaselineRelative = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.StandardDeviationGNSSBaselineRelative); }
        }

        public double StandardDeviationSlopeDistanceAbsolute
        {
            get { return this.settingsMediator.Settings.StandardDeviationSlopeDistanceAbsolute; }
            set { this.settingsMediator.Settings.StandardDeviationSlopeDistanceAbsolute = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.StandardDeviationSlopeDistanceAbsolute); }
        }

        public double StandardDeviationSlopeDistanceRelative
        {
            get { return this.settingsMediator.Settings.StandardDeviationSlopeDistanceRelative; }
            set { this.settingsMediator.Settings.StandardDeviationSlopeDistanceRelative = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.StandardDeviationSlopeDistanceRelative); }
        }

        /// <summary>
        /// Choice list for SelectedTPSStandardDeviationUsage; GNSSStandardDeviationUsages is the
        /// GNSS counterpart built from the same enum.
        /// </summary>
        public EnumViewModel StandardDeviationUsages { get; }

        public double StandardDeviationVerticalAngle
        {
            get { return this.settingsMediator.Settings.StandardDeviationVerticalAngle; }
            set { this.settingsMediator.Settings.StandardDeviationVerticalAngle = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.StandardDeviationVerticalAngle); }
        }

        /// <summary>
        /// Reset by SetDefaultValues but not copied by SettingsChanged, so a refresh leaves its
        /// current value in place.
        /// </summary>
        public bool StoreResultsImmediatelyAfterComputing
        {
            get
            {
                return this.settingsMediator.Settings.StoreResultsImmediatelyAfterComputing;
            }

            set
            {
                this.settingsMediator.Settings.StoreResultsImmediatelyAfterComputing = value;
                this.NotifyPropertyChanged(() => this.settingsMediator.Settings.StoreResultsImmediatelyAfterComputing);
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public double TPSInstrumentSetupCentringError
        {
            get { return this.settingsMediator.Settings.TPSInstrumentSetupCentringError; }
            set { this.settingsMediator.Settings.TPSInstrumentSetupCentringError = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.TPSInstrumentSetupCentringError); }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public double TPSInstrumentSetupHeightError
        {
            get { return this.settingsMediator.Settings.TPSInstrumentSetupHeightError; }
            set { this.settingsMediator.Settings.TPSInstrumentSetupHeightError = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.TPSInstrumentSetupHeightError); }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public double TPSTargetCentringError
        {
            get { return this.settingsMediator.Settings.TPSTargetCentringError; }
            set { this.settingsMediator.Settings.TPSTargetCentringError = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.TPSTargetCentringError); }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public double TPSTargetHeightError
        {
            get { return this.settingsMediator.Settings.TPSTargetHeightError; }
            set { this.settingsMediator.Settings.TPSTargetHeightError = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.TPSTargetHeightError); }
        }

        /// <summary>
        /// The property name is singular while the settings member is UseTPSReducedMeasurements.
        /// SettingsChanged copies it, but SetDefaultValues does not, so a reset keeps its current
        /// value.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TPS")]
        public bool UseTPSReducedMeasurement
        {
            get { return this.settingsMediator.Settings.UseTPSReducedMeasurements; }
            set { this.settingsMediator.Settings.UseTPSReducedMeasurements = value; this.NotifyPropertyChanged(() => this.settingsMediator.Settings.UseTPSReducedMeasurements); }
        }

        public EnumViewModel VerticalRefractionUsages { get; }

        /// <summary>
        /// Accepts any object, including null, so a filter built on it lets every item through.
        /// </summary>
        public static bool FilterAdvancedTerrestrialParameterUsage(object o)
        {
            return true;
        }

        /// <summary>
        /// Resets the adjustment parameters after an OK/Cancel confirmation; any answer other than
        /// Ok leaves every value untouched.
        /// </summary>
        public void SetDefaultValues()
        {
            if (this.QuestionOkCancel(Resources.AdjustmentSettings_SetStandardValuesQuestion) != CaliburnResult.Ok)
            {
                return;
            }

            // A fresh defaults object is built on each call and is only read from. The values
            // reach the shared settings through the setters, so each passes through CheckIfChanged
            // just like a user edit.
            var settings = new AdjustmentSettingsInitializer().Initialize();

            // SaveSettings runs before the first default is written, so it works on the settings
            // as they stood before the reset.
            this.settingsMediator.SaveSettings();

            // Each usage is set before the value it pairs with, matching the order SettingsChanged
            // uses.
            this.SelectedScaleFactorUsage = settings.ScaleFactorUsage;
            this.ScaleFactor = settings.ScaleFactor;
            this.SelectedRotationZUsage = settings.RotationZUsage;
            this.RotationZ = settings.RotationZ;
            this.SelectedRotationYUsage = settings.RotationYUsage;
            this.RotationY = settings.RotationY;
            this.SelectedRotationXUsage = settings.RotationXUsage;
            this.RotationX = settings.RotationX;

            this.SelectedTPSStandardDeviationUsage = settings.TPSStandardDeviationUsage;
            this.StandardDeviationDirection = settings.StandardDeviationDirection;
            this.StandardDeviationSlopeDistanceAbsolute = settings.StandardDeviationSlopeDistanceAbsolute;
            this.StandardDeviationSlopeDistanceRelative = settings.StandardDeviationSlopeDistanceRelative;
            this.StandardDeviationVerticalAngle = settings.StandardDeviationVerticalAngle;

            this.SelectedGNSSStandardDeviationUsage = settings.GNSSStandardDeviationUsage;
            this.StandardDeviationGNSSBaselineAbsolute = settings.StandardDeviationGNSSBaselineAbsolute;
            this.StandardDeviationGNSSBaselineRelative = settings.StandardDeviationGNSSBaselineRelative;

            this.SelectedTPSCentringAndHeightErrorsUsage = settings.TPSCentringAndHeightErrorsUsage;
            this.TPSInstrumentSetupCentringError = settings.TPSInstrumentSetupCentringError;
            this.TPSInstrumentSetupHeightError = settings.TPSInstrumentSetupHeightError;

            this.TPSTargetCentringError = settings.TPSTargetCentringError;
            this.TPSTargetHeightError = settings.TPSTargetHeightError;

            this.SelectedGNSSCentringAndHeightErrorsUsage = settings.GNSSCentringAndHeightErrorsUsage;
            this.GNSSReferenceCentringError = settings.GNSSReferenceCentringError;
            this.GNSSReferenceHeightError = settings.GNSSReferenceHeightError;

            this.GNSSRoverCentringError = settings.GNSSRoverCentringError;
            this.GNSSRoverHeightError = settings.GNSSRoverHeightError;

            this.SelectedRotationXUsage = settings.RotationXUsage;
            this.RotationX = settings.RotationX;

            this.SelectedRotationYUsage = settings.RotationYUsage;
            this.RotationY = settings.RotationY;

            this.SelectedRotationZUsage = settings.RotationZUsage;
            this.RotationZ = settings.RotationZ;

            this.ScaleFactor = settings.ScaleFactor;

            this.SelectedScaleFactorUsage = settings.ScaleFactorUsage;

            this.SelectedRefractionCoefficientCorrectionUsage = settings.RefractionCoefficientCorrectionUsage;
            this.RefractionCoefficientCorrection = settings.RefractionCoefficientCorrection;

            this.SelectedScaleFactorCorrectionUsage = settings.ScaleFactorCorrectionUsage;
            this.ScaleFactorCorrection = settings.ScaleFactorCorrection;

            this.SelectedPowerOfTest = settings.PowerOfTest;
            this.SelectedLevelOfSignificance = settings.LevelOfSignificance;
            this.SelectedSigmaAposteriori = settings.SigmaAposteriori;

            this.SelectedTPSCentringAndHeightErrorsUsage = settings.TPSCentringAndHeightErrorsUsage;
            this.TPSInstrumentSetupCentringError = settings.TPSInstrumentSetupCentringError;
            this.TPSInstrumentSetupHeightError = settings.TPSInstrumentSetupHeightError;
            this.TPSTargetCentringError = settings.TPSTargetCentringError;
            this.TPSTargetHeightError = settings.TPSTargetHeightError;

            this.SelectedGNSSCentringAndHeightErrorsUsage = settings.GNSSCentringAndHeightErrorsUsage;
            this.GNSSReferenceCentringError = settings.GNSSReferenceCentringError;
            this.GNSSReferenceHeightError = settings.GNSSReferenceHeightError;
            this.GNSSRoverCentringError = settings.GNSSRoverCentringError;
            this.GNSSRoverHeightError = settings.GNSSRoverHeightError;

            this.MaxNumberOfIterations = settings.MaxNumberOfIterations;
            this.IterationCriteria = settings.IterationCriteria;

            // Height kind and dimension are reset directly, and no coordinate system is assigned
            // afterwards, so the default height kind stays. SelectedCoordinateSystem,
            // UseTPSReducedMeasurement and SelectedAdjustmentKnownStationStochasticsKind are not
            // among the reset values and keep what they held.
            this.SelectedHeightKind = settings.SelectedHeightKind;

            this.SelectedAdjustmentDimension = settings.SelectedAdjustmentDimension;

            this.AprioriGNSS = settings.AprioriGNSS;
            this.StoreResultsImmediatelyAfterComputing = settings.StoreResultsImmediatelyAfterComputing;
        }

        /// <summary>
        /// Asks a Yes/No question through this.Get and returns true only for Yes; No or any other
        /// result returns false. No settings value is inspected; the answer alone decides.
        /// </summary>
        private bool AreSettingsDirty()
        {
            var result = this.Get(() => this.QuestionYesNo(Resources.AdjustmentSettings_SettingsHaveChangedAndMustBeSaved));
            return result == CaliburnResult.Yes;
        }

        /// <summary>
        /// Every setter passes an expression naming the settings member, for example
        /// Settings.PowerOfTest for SelectedPowerOfTest, not the view model property, and that
        /// expression is all CheckIfChanged receives. Notifications reach this screen separately,
        /// through the PropertyChangedHandler given to the mediators.
        /// </summary>
        private void NotifyPropertyChanged<TProperty>(Expression<Func<TProperty>> property)
        {
            this.settingsMediator.CheckIfChanged(property);
        }

        /// <summary>
        /// Shared by both mediators. It ignores the sender and re-raises the reported name
        /// unchanged through Caliburn's NotifyOfPropertyChange, so a name from either settings
        /// object looks the same to bindings.
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyOfPropertyChange(e.PropertyName);
        }

        /// <summary>
        /// Runs when the adjustment settings mediator refreshes. It copies each refreshed value
        /// back through the setters so every one passes through CheckIfChanged and bindings update.
        /// </summary>
        private void SettingsChanged(object sender, SettingsRefreshedEventArgs<AdjustmentSettings> args)
        {
            // The refreshed settings are captured before CacheSettings runs, and every value below
            // is read from this reference, not from settingsMediator.Settings.
            var localCopy = args.SettingToBeRefreshed;
            // CacheSettings is called before any value is copied, so it works on the settings as
            // they were before this refresh.
            this.settingsMediator.CacheSettings();

            // The dimension is copied first; after that, each usage is set before its paired
            // value.
            this.SelectedAdjustmentDimension = localCopy.SelectedAdjustmentDimension;

            this.SelectedScaleFactorUsage = localCopy.ScaleFactorUsage;
            this.ScaleFactor = localCopy.ScaleFactor;

            this.SelectedRotationZUsage = localCopy.RotationZUsage;
            this.RotationZ = localCopy.RotationZ;

            this.SelectedRotationYUsage = localCopy.RotationYUsage;
            this.RotationY = localCopy.RotationY;

            this.SelectedRotationXUsage = localCopy.RotationXUsage;
            this.RotationX = localCopy.RotationX;

            this.SelectedRefractionCoefficientCorrectionUsage = localCopy.RefractionCoefficientCorrectionUsage;
            this.RefractionCoefficientCorrection = localCopy.RefractionCoefficientCorrection;

            this.SelectedScaleFactorCorrectionUsage = localCopy.ScaleFactorCorrectionUsage;
            this.ScaleFactorCorrection = localCopy.ScaleFactorCorrection;

            this.SelectedTPSStandardDeviationUsage = localCopy.TPSStandardDeviationUsage;
            this.StandardDeviationDirection = localCopy.StandardDeviationDirection;
            this.StandardDeviationSlopeDistanceAbsolute = localCopy.StandardDeviationSlopeDistanceAbsolute;
            this.StandardDeviationSlopeDistanceRelative = localCopy.StandardDeviationSlopeDistanceRelative;
            this.StandardDeviationVerticalAngle = localCopy.StandardDeviationVerticalAngle;

            this.SelectedGNSSStandardDeviationUsage = localCopy.GNSSStandardDeviationUsage;
            this.StandardDeviationGNSSBaselineAbsolute = localCopy.StandardDeviationGNSSBaselineAbsolute;
            this.StandardDeviationGNSSBaselineRelative = localCopy.StandardDeviationGNSSBaselineRelative;

            this.SelectedTPSCentringAndHeightErrorsUsage = localCopy.TPSCentringAndHeightErrorsUsage;
            this.TPSInstrumentSetupCentringError = localCopy.TPSInstrumentSetupCentringError;
            this.TPSInstrumentSetupHeightError = localCopy.TPSInstrumentSetupHeightError;
            this.TPSTargetCentringError = localCopy.TPSTargetCentringError;
            this.TPSTargetHeightError = localCopy.TPSTargetHeightError;

            this.SelectedGNSSCentringAndHeightErrorsUsage = localCopy.GNSSCentringAndHeightErrorsUsage;
            this.GNSSReferenceCentringError = localCopy.GNSSReferenceCentringError;
            this.GNSSReferenceHeightError = localCopy.GNSSReferenceHeightError;

            this.GNSSRoverCentringError = localCopy.GNSSRoverCentringError;
            this.GNSSRoverHeightError = localCopy.GNSSRoverHeightError;

            this.SelectedPowerOfTest = localCopy.PowerOfTest;

            this.SelectedLevelOfSignificance = localCopy.LevelOfSignificance;

            this.SelectedSigmaAposteriori = localCopy.SigmaAposteriori;

            this.UseTPSReducedMeasurement = localCopy.UseTPSReducedMeasurements;

            this.MaxNumberOfIterations = localCopy.MaxNumberOfIterations;

            this.IterationCriteria = localCopy.IterationCriteria;

            // The local system is selected regardless of the coordinate system kind stored in the
            // refreshed settings. With a single entry in CoordinateSystems it is the only
            // candidate.
            this.SelectedCoordinateSystem = this.localSystemViewModel;

            // Set after the coordinate system, whose setter overwrites the height kind, so the
            // refreshed height kind is the value that stays.
            this.SelectedHeightKind = localCopy.SelectedHeightKind;

            // Known-station stochastics is copied last. AprioriGNSS and
            // StoreResultsImmediatelyAfterComputing are not copied, so they keep their current
            // values across a refresh.
            this.SelectedAdjustmentKnownStationStochasticsKind = localCopy.SelectedAdjustmentKnownStationStochasticsKind;
        }

        /// <summary>
        /// Applies the project's dimension, coordinate system and height kind to the adjustment
        /// settings, in that order, whenever the project settings mediator refreshes.
        /// </summary>
        private void ProjectSettingsChanged(object sender, SettingsRefreshedEventArgs<ProjectSettings> args)
        {
            this.SelectedAdjustmentDimension = args.SettingToBeRefreshed.DimensionKind;
            // First throws InvalidOperationException when no entry has the project's
            // CoordinateSystemKind. Since CoordinateSystems holds only the local system, any other
            // kind fails here, after the dimension has already been written.
            this.SelectedCoordinateSystem = this.CoordinateSystems.First(x => x.ValueKind == args.SettingToBeRefreshed.CoordinateSystemKind);
            // Applied after the coordinate system so the project's height kind wins. For example,
            // if the matched system is two-dimensional, the setter above stores NotUsed, and this
            // line then replaces it with the project's HeightKind.
            this.SelectedHeightKind = args.SettingToBeRefreshed.HeightKind;
        }
    }
}
