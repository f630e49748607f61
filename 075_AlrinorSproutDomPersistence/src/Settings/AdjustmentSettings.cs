/*
 * Holds the persisted options for a network adjustment: observation standard deviations, centring
 * and height errors, test and iteration settings, the coordinate reference system, the local
 * ellipsoid, transformation values with their usage flags, and display scale factors. Both
 * constructors write defaults straight into the fields. After that, public changes go through
 * setters that call ThrowIfReadOnly first, so an instance is configured before AsReadOnly or
 * AsConstant freezes it. CreateAdjustmentParameter copies the properties into a fresh
 * AdjustmentParameter and its nested sections. Full equality and hashing use builders from
 * AdjustmentSettingsMetadata, while four static helpers compare single groups of fields.
 */
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;

#pragma warning disable 649

// ReSharper disable UseNameofExpression

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    /// <summary>
    /// IAdjustmentSettings
    /// </summary>
    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AdjustmentSettingsMetadata))]
    public partial class AdjustmentSettings : PersistenceSettings, IAdjustmentSettings, IMetadataProvider, IEquatable<IAdjustmentSettings>, IEquatable<AdjustmentSettings>
    {
        #region Fields
        /// <summary>
        /// Field comparer supplied by AdjustmentSettingsMetadata. Equals(AdjustmentSettings) runs
        /// it only after the base-class comparison has returned true, because &amp;&amp;
        /// short-circuits.
        /// </summary>
        private static EqualsBuilder<AdjustmentSettings> EqualsBuilder = AdjustmentSettingsMetadata.GetEqualsBuilder();

        /// <summary>
        /// Hash builder from the same metadata. GetHashCode seeds it with the base-class hash, so
        /// both the base state and the fields this builder covers affect the result.
        /// </summary>
        private static HashCodeBuilder<AdjustmentSettings> HashCodeBuilder = AdjustmentSettingsMetadata.GetHashBuilder();

        /// <summary>
        /// Compares only the general solver options and backs AreGeneralSettingsEqual: dimension,
        /// a-posteriori usage, the GNSS a-priori value, significance, power, 2D confidence,
        /// iteration settings and known-station stochastics. Each string is the name of a private
        /// field declared below, so renaming such a field means changing its string here as well.
        /// </summary>
        private static readonly EqualsBuilder<AdjustmentSettings> GeneralSettingsEqualsBuilder = new EqualsBuilder<AdjustmentSettings>()
            .CompareReference("dimensionKind")
            .CompareReference("aposterioriUsage")
            .CompareValue("aprioriGNSS")
            .CompareReference("levelOfSignificance")
            .CompareReference("powerOfTest")
            .CompareReference("levelOfConfidence2D")
            .CompareValue("iterationCriteria")
            .CompareValue("knownStationStochasticsKind")
            .CompareValue("maxIterationCount");

        /// <summary>
        /// GNSS group for AreGNSSSettingsEqual: baseline standard deviations, their usage flags,
        /// and the reference and rover centring and height errors. None of these names appear in
        /// the general group, so one pair of objects can pass the general check and fail this one.
        /// </summary>
        private static readonly EqualsBuilder<AdjustmentSettings> GNSSSettingsEqualsBuilder = new EqualsBuilder<AdjustmentSettings>()
            .CompareReference("absoluteStandardDeviationGNSSBaseline")
            .CompareValue("relativeStandardDeviationGNSSBaseline")
            .CompareReference("gNSSStandardDeviationUsage")
            .CompareReference("gNSSCentringAndHeightErrorUsage")
            .CompareValue("gNSSReferenceCentringError")
            .CompareValue("gNSSReferenceHeightError")
            .CompareValue("gNSSRoverCentringError")
            .CompareValue("gNSSRoverHeightError");

        /// <summary>
        /// Levelling group: the absolute and relative height-difference standard deviations and
        /// their usage flag. standardDeviationLevelMeasurement is not listed here; it appears in
        /// the TPS group below.
        /// </summary>
        private static readonly EqualsBuilder<AdjustmentSettings> LevelSettingsEqualsBuilder = new EqualsBuilder<AdjustmentSettings>()
            .CompareReference("absoluteStandardDeviationLevelledHeightDifference")
            .CompareReference("levelStandardDeviationUsage")
            .CompareValue("relativeStandardDeviationLevelledHeightDifference");

        /// <summary>
        /// Total-station group: refraction and scale-factor corrections with their usage flags,
        /// direction, distance and zenith-angle deviations, and instrument and target centring and
        /// height errors. It also includes localEllipsoidName and
        /// standardDeviationLevelMeasurement. semiMajorAxis and flattening are absent, so two
        /// instances with the same ellipsoid name but different axis values pass this check.
        /// </summary>
        private static readonly EqualsBuilder<AdjustmentSettings> TPSSettingsEqualsBuilder = new EqualsBuilder<AdjustmentSettings>()
            .CompareValue("refractionCoefficientCorrection")
            .CompareReference("refractionCoefficientCorrectionUsage")
            .CompareReference("scaleFactorCorrectionUsage")
            .CompareValue("scaleFactorCorrection")
            .CompareValue("absoluteStandardDeviationDirection")
            .CompareReference("tPSStandardDeviationUsage")
            .CompareValue("absoluteStandardDeviationDistance")
            .CompareValue("relativeStandardDeviationDistance")
            .CompareValue("absoluteStandardDeviationZenithAngle")
            .CompareReference("tPSCentringAndHeightErrorUsage")
            .CompareReference("localEllipsoidName")
            .CompareValue("standardDeviationLevelMeasurement")
            .CompareValue("tPSInstrumentSetupCentringError")
            .CompareValue("tPSInstrumentSetupHeightError")
            .CompareValue("tPSTargetCentringError")
            .CompareValue("tPSTargetHeightError");

        /// <summary>
        /// Shared instance behind Default, built by the parameterless constructor during static
        /// initialisation. Static fields initialise in textual order, and that constructor touches
        /// only instance fields, so it does not depend on the builders above.
        /// </summary>
        private static readonly AdjustmentSettings us = new AdjustmentSettings();

        /// <summary>
        /// Each field is serialized under its short DataMember Name rather than its C# name. A
        /// field can therefore be renamed while stored data still maps onto it, but changing a Name
        /// string breaks that mapping for existing data.
        /// </summary>
        [DataMember(Name = "aeevsf")]
        private double absoluteErrorEllipseVisualisationScaleFactor;

        [DataMember(Name = "reevsf")]
        private double relativeErrorEllipseVisualisationScaleFactor;

        [DataMember(Name = "rbvsf")]
        private double reliabilityBoxVisualisationScaleFactor;

        [DataMember(Name = "vth")]
        private double visualisationThreshold;

        [DataMember(Name = "asdd")]
        private double absoluteStandardDeviationDirection;

        [DataMember(Name = "asddi")]
        private double absoluteStandardDeviationDistance;

        [DataMember(Name = "asdgb")]
        private double absoluteStandardDeviationGNSSBaseline;

        [DataMember(Name = "asdlhd")]
        private double absoluteStandardDeviationLevelledHeightDifference;

        [DataMember(Name = "asdza")]
        private double absoluteStandardDeviationZenithAngle;

        [DataMember(Name = "au")]
        private AposterioriUsage aposterioriUsage;

        /// <summary>
        /// Defaults to 10. It is part of the general comparison group, not the GNSS group.
        /// </summary>
        [DataMember(Name = "ag")]
        private double aprioriGNSS;

        [DataMember(Name = "dk")]
        private DimensionKind dimensionKind;

        [DataMember(Name = "gcheu")]
        private CentringAndHeightErrorUsage gNSSCentringAndHeightErrorUsage;

        /// <summary>
        /// Neither constructor assigns this, so fresh settings hold the enum's zero value here.
        /// </summary>
        [DataMember(Name = "gsdu")]
        private StandardDeviationUsage gNSSStandardDeviationUsage;

        [DataMember(Name = "grce")]
        private double gNSSReferenceCentringError;

        [DataMember(Name = "grhe")]
        private double gNSSReferenceHeightError;

        [DataMember(Name = "groce")]
        private double gNSSRoverCentringError;

        [DataMember(Name = "grohe")]
        private double gNSSRoverHeightError;

        [DataMember(Name = "ic")]
        private double iterationCriteria;

        [DataMember(Name = "kssk")]
        private KnownStationStochasticsKind knownStationStochasticsKind;

        [DataMember(Name = "ls")]
        private LevelOfSignificance levelOfSignificance;

        /// <summary>
        /// Neither constructor assigns either confidence level, so both start at the enum's zero
        /// value. Only the 2D level takes part in the general group comparison.
        /// </summary>
        [DataMember(Name = "lc1d")]
        private LevelOfConfidence1D levelOfConfidence1D;

        [DataMember(Name = "lc2d")]
        private LevelOfConfidence2D levelOfConfidence2D;

        /// <summary>
        /// Defaults to 3. The property setter accepts any int, including zero or negative values.
        /// </summary>
        [DataMember(Name = "mic")]
        private int maxIterationCount;

        [DataMember(Name = "pt")]
        private PowerOfTest powerOfTest;

        /// <summary>
        /// Defaults to 0.13. Its usage flag below has no constructor default and starts at the
        /// enum's zero value.
        /// </summary>
        [DataMember(Name = "rcc")]
        private double refractionCoefficientCorrection;

        [DataMember(Name = "rccu")]
        private ParameterUsage refractionCoefficientCorrectionUsage;

        [DataMember(Name = "rsdd")]
        private double relativeStandardDeviationDistance;

        [DataMember(Name = "rsdlhd")]
        private double relativeStandardDeviationLevelledHeightDifference;

        [DataMember(Name = "asdlmhd")]
        private double standardDeviationLevelMeasurement;

        [DataMember(Name = "rsdgb")]
        private double relativeStandardDeviationGNSSBaseline;

        /// <summary>
        /// Empty by default. LocalEllipsoid copies the name onto the ellipsoid it builds only when
        /// it is non-empty.
        /// </summary>
        [DataMember(Name = "len")]
        private string localEllipsoidName;

        /// <summary>
        /// NaN until set, as is flattening. With the defaults, LocalEllipsoid therefore returns an
        /// ellipsoid whose axis and flattening are both NaN.
        /// </summary>
        [DataMember(Name = "sma")]
        private double semiMajorAxis;

        [DataMember(Name = "f")]
        private double flattening;

        [DataMember(Name = "gd")]
        private GeodeticDatumKind geodeticDatum;

        /// <summary>
        /// Together with geodeticDatum and heightKind, this feeds the CRS property. Defaults are
        /// WGS84, UTM32N and Orthometric.
        /// </summary>
        [DataMember(Name = "cs")]
        private CoordinateSystemKind coordinateSystem;

        [DataMember(Name = "hk")]
        private HeightKind heightKind;

        /// <summary>
        /// The three shifts, three rotations and the scale factor all start at 0, because the
        /// constructors assign only their usage flags (FixedToZero).
        /// </summary>
        [DataMember(Name = "rx")]
        private double rotationX;

        [DataMember(Name = "rxu")]
        private ParameterUsage rotationXUsage;

        [DataMember(Name = "ry")]
        private double rotationY;

        [DataMember(Name = "ryu")]
        private ParameterUsage rotationYUsage;

        [DataMember(Name = "rz")]
        private double rotationZ;

        [DataMember(Name = "rzu")]
        private ParameterUsage rotationZUsage;

        /// <summary>
        /// Starts at 0, not 1, since neither constructor sets it. It is copied unchanged into the
        /// CoordinateSystemParameter.
        /// </summary>
        [DataMember(Name = "sf")]
        private double scaleFactor;

        [DataMember(Name = "sfc")]
        private double scaleFactorCorrection;

        [DataMember(Name = "sfcu")]
        private ParameterUsage scaleFactorCorrectionUsage;

        [DataMember(Name = "sfu")]
        private ParameterUsage scaleFactorUsage;

        [DataMember(Name = "sx")]
        private double shiftX;

        [DataMember(Name = "sxu")]
        private ParameterUsage shiftXUsage;

        [DataMember(Name = "sy")]
        private double shiftY;

        [DataMember(Name = "syu")]
        private ParameterUsage shiftYUsage;

        [DataMember(Name = "sz")]
        private double shiftZ;

        [DataMember(Name = "szu")]
        private ParameterUsage shiftZUsage;

        /// <summary>
        /// Starts false. CreateAdjustmentParameter does not read it, and none of the four group
        /// comparers lists it.
        /// </summary>
        [DataMember(Name = "sri")]
        private bool storeResultsImmediately;

        [DataMember(Name = "tcheu")]
        private CentringAndHeightErrorUsage tPSCentringAndHeightErrorUsage;

        [DataMember(Name = "tisce")]
        private double tPSInstrumentSetupCentringError;

        [DataMember(Name = "tishe")]
        private double tPSInstrumentSetupHeightError;

        [DataMember(Name = "tsdu")]
        private StandardDeviationUsage tPSStandardDeviationUsage;

        [DataMember(Name = "ttce")]
        private double tPSTargetCentringError;

        [DataMember(Name = "tthe")]
        private double tPSTargetHeightError;

        /// <summary>
        /// Starts false. It is copied into TerrestrialParameter but is not part of the TPS
        /// comparison group.
        /// </summary>
        [DataMember(Name = "utrdm")]
        private bool useTPSReducedMeasurement;

        /// <summary>
        /// No constructor default, so it holds the enum's zero value until set.
        /// </summary>
        [DataMember(Name = "lsdu")]
        private StandardDeviationUsage levelStandardDeviationUsage;
        #endregion

        #region Static Initializers

        /// <summary>
        /// Gets the default settings of the SNA.
        /// </summary>
        public static AdjustmentSettings Default
        {
            // Returns the one static instance on every call, not a copy. A setter called through
            // Default therefore changes what every later caller of Default sees.
            get { return AdjustmentSettings.us; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Derived view over the geodeticDatum, coordinateSystem and heightKind fields. Nothing is
        /// stored for the property itself.
        /// </summary>
        public CoordinateReferenceSystem CRS
        {
            get
            {
                // A new object is built on every read, so changing the returned object leaves
                // these settings untouched. To apply changes, assign the object back through the
                // setter.
                CoordinateReferenceSystem crs = new CoordinateReferenceSystem();
                crs.GeodeticDatum = this.GeodeticDatum;
                crs.CoordinateSystem = this.CoordinateSystem;
                crs.HeightKind = this.HeightKind;
                return crs;
            }
            set
            {
                // Assigns through the three property setters rather than the fields, so the
                // read-only check runs before each write.
                GeodeticDatum = value.GeodeticDatum;
                CoordinateSystem = value.CoordinateSystem;
                HeightKind = value.HeightKind;
            }
        }

        /// <summary>
        /// Derived view over localEllipsoidName, semiMajorAxis and flattening. Each read produces a
        /// separate VirtualEllipsoid.
        /// </summary>
        public IEllipsoid LocalEllipsoid
        {
            get
            {
                VirtualEllipsoid localEllipsoid = new VirtualEllipsoid();
                localEllipsoid.SemiMajorAxis = SemiMajorAxis;
                localEllipsoid.Flattening = Flattening;

                // A null or empty name is not copied, so the ellipsoid keeps whatever name
                // VirtualEllipsoid starts with. With the default empty string, the name is never
                // overwritten.
                if (!string.IsNullOrEmpty(LocalEllipsoidName))
                {
                    localEllipsoid.Name = LocalEllipsoidName;
                }
                return localEllipsoid;
            }
            set
            {
                // Stores the name exactly as given, including null or empty. The getter treats
                // both the same way by skipping the name.
                LocalEllipsoidName = value.Name;
                SemiMajorAxis = value.SemiMajorAxis;
                Flattening = value.Flattening;
            }
        }

        /// <summary>
        /// Constant key for this settings type, overriding the base property. Every instance
        /// returns the same string.
        /// </summary>
        public override string SettingsKey
        {
            get { return "AdjustmentSettings"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when the fields in GeneralSettingsEqualsBuilder match. GNSS baseline, levelling and
        /// visualisation values are ignored.
        /// </summary>
        public static bool AreGeneralSettingsEqual(AdjustmentSettings x, AdjustmentSettings y)
        {
            return GeneralSettingsEqualsBuilder.AreEqual(x, y);
        }

        /// <summary>
        /// Compares only the GNSS group. A difference in any other field does not affect the
        /// result.
        /// </summary>
        public static bool AreGNSSSettingsEqual(AdjustmentSettings x, AdjustmentSettings y)
        {
            return GNSSSettingsEqualsBuilder.AreEqual(x, y);
        }

        /// <summary>
        /// Compares only the three levelling fields in LevelSettingsEqualsBuilder.
        /// </summary>
        public static bool AreLevelSettingsEqual(AdjustmentSettings x, AdjustmentSettings y)
        {
            return LevelSettingsEqualsBuilder.AreEqual(x, y);
        }

        /// <summary>
        /// Compares the total-station group, which also covers the local ellipsoid name and the
        /// level-measurement deviation.
        /// </summary>
        public static bool AreTPSSettingsEqual(AdjustmentSettings x, AdjustmentSettings y)
        {
            return TPSSettingsEqualsBuilder.AreEqual(x, y);
        }

        /// <summary>
        /// Copies the settings into a new AdjustmentParameter, one nested section at a time, and
        /// returns it. The settings object itself is only read.
        /// </summary>
        public static AdjustmentParameter CreateAdjustmentParameter(AdjustmentSettings adjustmentSettings)
        {
            // Checked first because every following step dereferences adjustmentSettings.
            if (adjustmentSettings == null)
            {
                throw new ArgumentNullException("adjustmentSettings");
            }

            // Top-level solver options. The two confidence levels are assigned separately at the
            // end.
            var parameter = new AdjustmentParameter
                {
                    KnownStationStochasticsKind =
                        adjustmentSettings.KnownStationStochasticsKind,
                    MaxIterationCount =
                        adjustmentSettings.MaxIterationCount,
                    IterationCriteria =
                        adjustmentSettings.IterationCriteria,
                    DimensionKind =
                        adjustmentSettings.DimensionKind,
                    AposterioriUsage =
                        adjustmentSettings.AposterioriUsage,
                    AprioriGNSS =
                        adjustmentSettings.AprioriGNSS,
                    LevelOfSignificance =
                        adjustmentSettings.LevelOfSignificance,
                    PowerOfTest =
                        adjustmentSettings.PowerOfTest
                };
            // CRS and LocalEllipsoid are read through their getters, which build new objects, so
            // later changes to these settings do not reach the parameter through them. Every
            // transformation value travels together with its usage flag.
            var cSettings = new CoordinateSystemParameter
                {
                    CRS =
                        adjustmentSettings.CRS,
                    LocalEllipsoid =
                        adjustmentSettings.LocalEllipsoid,
                    ShiftX =
                        adjustmentSettings.ShiftX,
                    ShiftXUsage =
                        adjustmentSettings.ShiftXUsage,
                    ShiftY =
                        adjustmentSettings.ShiftY,
                    ShiftYUsage =
                        adjustmentSettings.ShiftYUsage,
                    ShiftZ =
                        adjustmentSettings.ShiftZ,
                    ShiftZUsage =
                        adjustmentSettings.ShiftZUsage,
                    RotationX =
                        adjustmentSettings.RotationX,
                    RotationXUsage =
                        adjustmentSettings.RotationXUsage,
                    RotationY =
                        adjustmentSettings.RotationY,
                    RotationYUsage =
                        adjustmentSettings.RotationYUsage,
                    RotationZ =
                        adjustmentSettings.RotationZ,
                    RotationZUsage =
                        adjustmentSettings.RotationZUsage,
                    ScaleFactor =
                        adjustmentSettings.ScaleFactor,
                    ScaleFactorUsage =
                        adjustmentSettings.ScaleFactorUsage
                };

            // Attached after the section object has been fully initialised.
            parameter.CoordinateSystemParameter = cSettings;

            // Terrestrial corrections: the reduced-measurement flag plus scale-factor and
            // refraction corrections with their usage flags.
            var tSettings = new TerrestrialParameter
                {
                    UseTPSReducedMeasurement =
                        adjustmentSettings.
                        UseTPSReducedMeasurement,
                    ScaleFactorCorrection =
                        adjustmentSettings.
                        ScaleFactorCorrection,
                    ScaleFactorCorrectionUsage =
                        adjustmentSettings.
                        ScaleFactorCorrectionUsage,
                    RefractionCoefficientCorrection =
                        adjustmentSettings.
                        RefractionCoefficientCorrection,
                    RefractionCoefficientCorrectionUsage =
                        adjustmentSettings.
                        RefractionCoefficientCorrectionUsage
                };

            parameter.TerrestrialParameter = tSettings;

            // Standard deviations for total-station, GNSS and levelling observations, each group
            // with its usage flag. StandardDeviationLevelMeasurement, the visualisation values and
            // StoreResultsImmediately are not copied anywhere in this method.
            var sSettings = new StandardDeviation
                {
                    AbsoluteStandardDeviationDirection =
                        adjustmentSettings.
                        AbsoluteStandardDeviationDirection,
                    AbsoluteStandardDeviationDistance =
                        adjustmentSettings.
                        AbsoluteStandardDeviationDistance,
                    RelativeStandardDeviationDistance =
                        adjustmentSettings.
                        RelativeStandardDeviationDistance,
                    AbsoluteStandardDeviationZenithAngle =
                        adjustmentSettings.
                        AbsoluteStandardDeviationZenithAngle,
                    TPSStandardDeviationUsage =
                        adjustmentSettings.
                        TPSStandardDeviationUsage,
                    AbsoluteStandardDeviationGNSSBaseline =
                        adjustmentSettings.
                        AbsoluteStandardDeviationGNSSBaseline,
                    RelativeStandardDeviationGNSSBaseline =
                        adjustmentSettings.
                        RelativeStandardDeviationGNSSBaseline,
                    GNSSStandardDeviationUsage =
                        adjustmentSettings.
                        GNSSStandardDeviationUsage,
                    AbsoluteStandardDeviationLevelledHeightDifference =
                        adjustmentSettings.
                        AbsoluteStandardDeviationLevelledHeightDifference,
                    RelativeStandardDeviationLevelledHeightDifference
                        =
                        adjustmentSettings.
                        RelativeStandardDeviationLevelledHeightDifference,
                    LevelStandardDeviationUsage =
                        adjustmentSettings.
                        LevelStandardDeviationUsage
                };
            parameter.StandardDeviation = sSettings;

            // Centring and height errors for total-station setups and targets and for GNSS
            // reference and rover, each with its usage flag.
            var centringAndHeightError = new CentringAndHeightError
                {
                    TPSInstrumentSetupCentringError =
                        adjustmentSettings.
                        TPSInstrumentSetupCentringError,
                    TPSInstrumentSetupHeightError =
                        adjustmentSettings.
                        TPSInstrumentSetupHeightError,
                    TPSTargetCentringError =
                        adjustmentSettings.
                        TPSTargetCentringError,
                    TPSTargetHeightError =
                        adjustmentSettings.TPSTargetHeightError,
                    TPSCentringAndHeightErrorUsage =
                        adjustmentSettings.TPSCentringAndHeightErrorUsage,
                    GNSSReferenceCentringError =
                        adjustmentSettings.GNSSReferenceCentringError,
                    GNSSReferenceHeightError =
                        adjustmentSettings.GNSSReferenceHeightError,
                    GNSSRoverCentringError =
                        adjustmentSettings.GNSSRoverCentringError,
                    GNSSRoverHeightError =
                        adjustmentSettings.GNSSRoverHeightError,
                    GNSSCentringAndHeightErrorUsage =
                        adjustmentSettings.GNSSCentringAndHeightErrorUsage
                };
            parameter.CentringAndHeightError = centringAndHeightError;

            // Fresh settings carry the enum's zero value for both confidence levels, because no
            // constructor assigns them.
            parameter.LevelOfConfidence1D = adjustmentSettings.LevelOfConfidence1D;
            parameter.LevelOfConfidence2D = adjustmentSettings.LevelOfConfidence2D;

            // Each call returns a newly built parameter; nothing is cached between calls.
            return parameter;
        }
        #endregion

        #region Construction

        /// <summary>
        /// Writes defaults straight into the fields, so neither the read-only check nor the range
        /// checks run here. Unlisted fields keep their type default: 0 for numbers, false for
        /// flags, and enum value 0 for the remaining kinds.
        /// </summary>
        public AdjustmentSettings()
        {
            // Initialize with default values
            this.absoluteErrorEllipseVisualisationScaleFactor = 10000;
            this.relativeErrorEllipseVisualisationScaleFactor = 10000;
            this.reliabilityBoxVisualisationScaleFactor = 10000;
            this.visualisationThreshold = 0.0001;
            // The zenith-angle default on the following lines is exactly twice this direction
            // default.
            this.absoluteStandardDeviationDirection = 2.42406840554768E-05;
            this.absoluteStandardDeviationDistance = 0.01;
            this.absoluteStandardDeviationGNSSBaseline = 0.005;
            this.absoluteStandardDeviationLevelledHeightDifference = 0.001;
            this.absoluteStandardDeviationZenithAngle = 4.84813681109536E-05;
            this.aposterioriUsage = Alrinor.Sprout.Dom.Adjustment.AposterioriUsage.TotalUncertainty;
            this.aprioriGNSS = 10;
            this.dimensionKind = Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ;
            this.gNSSCentringAndHeightErrorUsage = Alrinor.Sprout.Dom.Adjustment.CentringAndHeightErrorUsage.RoverErrors;
            this.iterationCriteria = 0.0001;
            this.knownStationStochasticsKind = Alrinor.Sprout.Dom.Adjustment.KnownStationStochasticsKind
                .KnownStationsFreeAdjustment;
            this.levelOfSignificance = Alrinor.Sprout.Dom.Adjustment.LevelOfSignificance.FivePercent;
            // These iteration limits, together with the 0.0001 criterion, are copied unchanged
            // into the AdjustmentParameter by CreateAdjustmentParameter.
            this.maxIterationCount = 3;
            this.powerOfTest = Alrinor.Sprout.Dom.Adjustment.PowerOfTest.PointOrTwoTailed;
            this.refractionCoefficientCorrection = 0.13;
            this.relativeStandardDeviationLevelledHeightDifference = 0.001;
            this.standardDeviationLevelMeasurement = 0.0002;
            this.relativeStandardDeviationGNSSBaseline = 1;
            localEllipsoidName = string.Empty;
            // NaN marks the local ellipsoid as unset, and LocalEllipsoid passes NaN through as is.
            semiMajorAxis = double.NaN;
            flattening = double.NaN;
            geodeticDatum = GeodeticDatumKind.WGS84;
            coordinateSystem = CoordinateSystemKind.UTM32N;
            heightKind = HeightKind.Orthometric;
            // Each transformation parameter is flagged FixedToZero, matching its numeric value,
            // which stays 0.
            rotationXUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            rotationYUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            rotationZUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            scaleFactorUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            shiftXUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            shiftYUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            shiftZUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            tPSCentringAndHeightErrorUsage = Alrinor.Sprout.Dom.Adjustment.CentringAndHeightErrorUsage
                .InstrumentSetupErrors;
        }

        /// <summary>
        /// Repeats the parameterless defaults field by field, then calls CloneFrom(other). Whatever
        /// CloneFrom leaves untouched keeps these defaults rather than other's values.
        /// </summary>
        public AdjustmentSettings(AdjustmentSettings other)
        {
            // Initialize with default values
            this.absoluteErrorEllipseVisualisationScaleFactor = 10000;
            this.relativeErrorEllipseVisualisationScaleFactor = 10000;
            this.reliabilityBoxVisualisationScaleFactor = 10000;
            this.visualisationThreshold = 0.0001;
            this.absoluteStandardDeviationDirection = 2.42406840554768E-05;
            this.absoluteStandardDeviationDistance = 0.01;
            this.absoluteStandardDeviationGNSSBaseline = 0.005;
            this.absoluteStandardDeviationLevelledHeightDifference = 0.001;
            this.absoluteStandardDeviationZenithAngle = 4.84813681109536E-05;
            this.aposterioriUsage = Alrinor.Sprout.Dom.Adjustment.AposterioriUsage.TotalUncertainty;
            this.aprioriGNSS = 10;
            this.dimensionKind = Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ;
            this.gNSSCentringAndHeightErrorUsage = Alrinor.Sprout.Dom.Adjustment.CentringAndHeightErrorUsage.RoverErrors;
            this.iterationCriteria = 0.0001;
            this.knownStationStochasticsKind = Alrinor.Sprout.Dom.Adjustment.KnownStationStochasticsKind
                .KnownStationsFreeAdjustment;
            this.levelOfSignificance = Alrinor.Sprout.Dom.Adjustment.LevelOfSignificance.FivePercent;
            this.maxIterationCount = 3;
            this.powerOfTest = Alrinor.Sprout.Dom.Adjustment.PowerOfTest.PointOrTwoTailed;
            this.refractionCoefficientCorrection = 0.13;
            this.relativeStandardDeviationLevelledHeightDifference = 0.001;
            this.standardDeviationLevelMeasurement = 0.0002;
            this.relativeStandardDeviationGNSSBaseline = 1;
            localEllipsoidName = string.Empty;
            semiMajorAxis = double.NaN;
            flattening = double.NaN;
            geodeticDatum = GeodeticDatumKind.WGS84;
            coordinateSystem = CoordinateSystemKind.UTM32N;
            heightKind = HeightKind.Orthometric;
            rotationXUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            rotationYUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            rotationZUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            scaleFactorUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            shiftXUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            shiftYUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            shiftZUsage = Alrinor.Sprout.Dom.Adjustment.ParameterUsage.FixedToZero;
            tPSCentringAndHeightErrorUsage = Alrinor.Sprout.Dom.Adjustment.CentringAndHeightErrorUsage
                .InstrumentSetupErrors;

            // Must follow the defaults; in the reverse order, the default assignments would
            // overwrite the copied values.
            this.CloneFrom(other);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Display scale for absolute error ellipses. Only this and the other three visualisation
        /// values have range checks in their setters.
        /// </summary>
        public double AbsoluteErrorEllipseVisualisationScaleFactor
        {
            get { return this.absoluteErrorEllipseVisualisationScaleFactor; }
            set
            {
                this.ThrowIfReadOnly();
                // value is passed by reference to both constraints, lower bound 1 and then upper
                // bound 1000000, and whatever they leave in value is stored. The default of 10000
                // lies inside that range.
                IsGreaterEqualConstraint<double>.Ensure(ref value, 1);
                IsLessEqualConstraint<double>.Ensure(ref value, 1000000);
                this.absoluteErrorEllipseVisualisationScaleFactor = value;
            }
        }

        /// <summary>
        /// Same handling as the absolute ellipse factor: read-only check, then the range 1 to
        /// 1000000.
        /// </summary>
        public double RelativeErrorEllipseVisualisationScaleFactor
        {
            get { return this.relativeErrorEllipseVisualisationScaleFactor; }
            set
            {
                this.ThrowIfReadOnly();
                IsGreaterEqualConstraint<double>.Ensure(ref value, 1);
                IsLessEqualConstraint<double>.Ensure(ref value, 1000000);
                this.relativeErrorEllipseVisualisationScaleFactor = value;
            }
        }

        /// <summary>
        /// Same 1 to 1000000 range handling as the two ellipse factors.
        /// </summary>
        public double ReliabilityBoxVisualisationScaleFactor
        {
            get { return this.reliabilityBoxVisualisationScaleFactor; }
            set
            {
                this.ThrowIfReadOnly();
                IsGreaterEqualConstraint<double>.Ensure(ref value, 1);
                IsLessEqualConstraint<double>.Ensure(ref value, 1000000);
                this.reliabilityBoxVisualisationScaleFactor = value;
            }
        }

        public double VisualisationThreshold
        {
            get { return this.visualisationThreshold; }
            set
            {
                this.ThrowIfReadOnly();
                // Range is 1E-10 to 1, and the default 0.0001 lies inside. A zero value falls
                // below the lower bound and goes through the same constraint handling.
                IsGreaterEqualConstraint<double>.Ensure(ref value, 1E-10);
                IsLessEqualConstraint<double>.Ensure(ref value, 1);
                this.visualisationThreshold = value;
            }
        }

        /// <summary>
        /// From here on, setters store the value as given after the read-only check, with no range
        /// handling. Negative, zero or NaN values are kept.
        /// </summary>
        public double AbsoluteStandardDeviationDirection
        {
            get { return this.absoluteStandardDeviationDirection; }
            set
            {
                this.ThrowIfReadOnly();
                this.absoluteStandardDeviationDirection = value;
            }
        }

        public double AbsoluteStandardDeviationDistance
        {
            get { return this.absoluteStandardDeviationDistance; }
            set
            {
                this.ThrowIfReadOnly();
                this.absoluteStandardDeviationDistance = value;
            }
        }

        public double AbsoluteStandardDeviationGNSSBaseline
        {
            get { return this.absoluteStandardDeviationGNSSBaseline; }
            set
            {
                this.ThrowIfReadOnly();
                this.absoluteStandardDeviationGNSSBaseline = value;
            }
        }

        public double AbsoluteStandardDeviationLevelledHeightDifference
        {
            get { return this.absoluteStandardDeviationLevelledHeightDifference; }
            set
            {
                this.ThrowIfReadOnly();
                this.absoluteStandardDeviationLevelledHeightDifference = value;
            }
        }

        public double AbsoluteStandardDeviationZenithAngle
        {
            get { return this.absoluteStandardDeviationZenithAngle; }
            set
            {
                this.ThrowIfReadOnly();
                this.absoluteStandardDeviationZenithAngle = value;
            }
        }

        public AposterioriUsage AposterioriUsage
        {
            get { return this.aposterioriUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.aposterioriUsage = value;
            }
        }

        /// <summary>
        /// Copied into the top-level AdjustmentParameter and compared in the general group.
        /// </summary>
        public double AprioriGNSS
        {
            get { return this.aprioriGNSS; }
            set
            {
                this.ThrowIfReadOnly();
                this.aprioriGNSS = value;
            }
        }

        public DimensionKind DimensionKind
        {
            get { return this.dimensionKind; }
            set
            {
                this.ThrowIfReadOnly();
                this.dimensionKind = value;
            }
        }

        public CentringAndHeightErrorUsage GNSSCentringAndHeightErrorUsage
        {
            get { return this.gNSSCentringAndHeightErrorUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.gNSSCentringAndHeightErrorUsage = value;
            }
        }

        public StandardDeviationUsage GNSSStandardDeviationUsage
        {
            get { return this.gNSSStandardDeviationUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.gNSSStandardDeviationUsage = value;
            }
        }

        public double GNSSReferenceCentringError
        {
            get { return this.gNSSReferenceCentringError; }
            set
            {
                this.ThrowIfReadOnly();
                this.gNSSReferenceCentringError = value;
            }
        }

        public double GNSSReferenceHeightError
        {
            get { return this.gNSSReferenceHeightError; }
            set
            {
                this.ThrowIfReadOnly();
                this.gNSSReferenceHeightError = value;
            }
        }

        public double GNSSRoverCentringError
        {
            get { return this.gNSSRoverCentringError; }
            set
            {
                this.ThrowIfReadOnly();
                this.gNSSRoverCentringError = value;
            }
        }

        public double GNSSRoverHeightError
        {
            get { return this.gNSSRoverHeightError; }
            set
            {
                this.ThrowIfReadOnly();
                this.gNSSRoverHeightError = value;
            }
        }

        /// <summary>
        /// Defaults to 0.0001. Any double is accepted, including zero or negative values.
        /// </summary>
        public double IterationCriteria
        {
            get { return this.iterationCriteria; }
            set
            {
                this.ThrowIfReadOnly();
                this.iterationCriteria = value;
            }
        }

        public KnownStationStochasticsKind KnownStationStochasticsKind
        {
            get { return this.knownStationStochasticsKind; }
            set
            {
                this.ThrowIfReadOnly();
                this.knownStationStochasticsKind = value;
            }
        }

        public LevelOfSignificance LevelOfSignificance
        {
            get { return this.levelOfSignificance; }
            set
            {
                this.ThrowIfReadOnly();
                this.levelOfSignificance = value;
            }
        }

        public LevelOfConfidence1D LevelOfConfidence1D
        {
            get { return this.levelOfConfidence1D; }
            set
            {
                this.ThrowIfReadOnly();
                this.levelOfConfidence1D = value;
            }
        }

        public LevelOfConfidence2D LevelOfConfidence2D
        {
            get { return this.levelOfConfidence2D; }
            set
            {
                this.ThrowIfReadOnly();
                this.levelOfConfidence2D = value;
            }
        }

        /// <summary>
        /// No range check, so zero or a negative count is stored as given.
        /// </summary>
        public int MaxIterationCount
        {
            get { return this.maxIterationCount; }
            set
            {
                this.ThrowIfReadOnly();
                this.maxIterationCount = value;
            }
        }

        public PowerOfTest PowerOfTest
        {
            get { return this.powerOfTest; }
            set
            {
                this.ThrowIfReadOnly();
                this.powerOfTest = value;
            }
        }

        public double RefractionCoefficientCorrection
        {
            get { return this.refractionCoefficientCorrection; }
            set
            {
                this.ThrowIfReadOnly();
                this.refractionCoefficientCorrection = value;
            }
        }

        public ParameterUsage RefractionCoefficientCorrectionUsage
        {
            get { return this.refractionCoefficientCorrectionUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.refractionCoefficientCorrectionUsage = value;
            }
        }

        public double RelativeStandardDeviationDistance
        {
            get { return this.relativeStandardDeviationDistance; }
            set
            {
                this.ThrowIfReadOnly();
                this.relativeStandardDeviationDistance = value;
            }
        }

        public double RelativeStandardDeviationLevelledHeightDifference
        {
            get { return this.relativeStandardDeviationLevelledHeightDifference; }
            set
            {
                this.ThrowIfReadOnly();
                this.relativeStandardDeviationLevelledHeightDifference = value;
            }
        }

        public double StandardDeviationLevelMeasurement
        {
            get { return this.standardDeviationLevelMeasurement; }
            set
            {
                this.ThrowIfReadOnly();
                this.standardDeviationLevelMeasurement = value;
            }
        }

        public double RelativeStandardDeviationGNSSBaseline
        {
            get { return this.relativeStandardDeviationGNSSBaseline; }
            set
            {
                this.ThrowIfReadOnly();
                this.relativeStandardDeviationGNSSBaseline = value;
            }
        }

        /// <summary>
        /// Null is accepted. LocalEllipsoid then skips the name, just as it does for the empty
        /// default.
        /// </summary>
        public string LocalEllipsoidName
        {
            get { return this.localEllipsoidName; }
            set
            {
                this.ThrowIfReadOnly();
                this.localEllipsoidName = value;
            }
        }

        /// <summary>
        /// NaN by default. The LocalEllipsoid setter also writes here.
        /// </summary>
        public double SemiMajorAxis
        {
            get { return this.semiMajorAxis; }
            set
            {
                this.ThrowIfReadOnly();
                this.semiMajorAxis = value;
            }
        }

        public double Flattening
        {
            get { return this.flattening; }
            set
            {
                this.ThrowIfReadOnly();
                this.flattening = value;
            }
        }

        /// <summary>
        /// Also written by the CRS setter, which runs this same read-only check.
        /// </summary>
        public GeodeticDatumKind GeodeticDatum
        {
            get { return this.geodeticDatum; }
            set
            {
                this.ThrowIfReadOnly();
                this.geodeticDatum = value;
            }
        }

        public CoordinateSystemKind CoordinateSystem
        {
            get { return this.coordinateSystem; }
            set
            {
                this.ThrowIfReadOnly();
                this.coordinateSystem = value;
            }
        }

        public HeightKind HeightKind
        {
            get { return this.heightKind; }
            set
            {
                this.ThrowIfReadOnly();
                this.heightKind = value;
            }
        }

        /// <summary>
        /// Numeric values and usage flags are separate properties, and CreateAdjustmentParameter
        /// copies each pair together.
        /// </summary>
        public double RotationX
        {
            get { return this.rotationX; }
            set
            {
                this.ThrowIfReadOnly();
                this.rotationX = value;
            }
        }

        public ParameterUsage RotationXUsage
        {
            get { return this.rotationXUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.rotationXUsage = value;
            }
        }

        public double RotationY
        {
            get { return this.rotationY; }
            set
            {
                this.ThrowIfReadOnly();
                this.rotationY = value;
            }
        }

        public ParameterUsage RotationYUsage
        {
            get { return this.rotationYUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.rotationYUsage = value;
            }
        }

        public double RotationZ
        {
            get { return this.rotationZ; }
            set
            {
                this.ThrowIfReadOnly();
                this.rotationZ = value;
            }
        }

        public ParameterUsage RotationZUsage
        {
            get { return this.rotationZUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.rotationZUsage = value;
            }
        }

        /// <summary>
        /// Starts at 0, because the constructors set only ScaleFactorUsage.
        /// </summary>
        public double ScaleFactor
        {
            get { return this.scaleFactor; }
            set
            {
                this.ThrowIfReadOnly();
                this.scaleFactor = value;
            }
        }

        public double ScaleFactorCorrection
        {
            get { return this.scaleFactorCorrection; }
            set
            {
                this.ThrowIfReadOnly();
                this.scaleFactorCorrection = value;
            }
        }

        public ParameterUsage ScaleFactorCorrectionUsage
        {
            get { return this.scaleFactorCorrectionUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.scaleFactorCorrectionUsage = value;
            }
        }

        public ParameterUsage ScaleFactorUsage
        {
            get { return this.scaleFactorUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.scaleFactorUsage = value;
            }
        }

        public double ShiftX
        {
            get { return this.shiftX; }
            set
            {
                this.ThrowIfReadOnly();
                this.shiftX = value;
            }
        }

        public ParameterUsage ShiftXUsage
        {
            get { return this.shiftXUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.shiftXUsage = value;
            }
        }

        public double ShiftY
        {
            get { return this.shiftY; }
            set
            {
                this.ThrowIfReadOnly();
                this.shiftY = value;
            }
        }

        public ParameterUsage ShiftYUsage
        {
            get { return this.shiftYUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.shiftYUsage = value;
            }
        }

        public double ShiftZ
        {
            get { return this.shiftZ; }
            set
            {
                this.ThrowIfReadOnly();
                this.shiftZ = value;
            }
        }

        public ParameterUsage ShiftZUsage
        {
            get { return this.shiftZUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.shiftZUsage = value;
            }
        }

        /// <summary>
        /// Stored and serialized, but not read anywhere else in this class.
        /// </summary>
        public bool StoreResultsImmediately
        {
            get { return this.storeResultsImmediately; }
            set
            {
                this.ThrowIfReadOnly();
                this.storeResultsImmediately = value;
            }
        }

        public CentringAndHeightErrorUsage TPSCentringAndHeightErrorUsage
        {
            get { return this.tPSCentringAndHeightErrorUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.tPSCentringAndHeightErrorUsage = value;
            }
        }

        public double TPSInstrumentSetupCentringError
        {
            get { return this.tPSInstrumentSetupCentringError; }
            set
            {
                this.ThrowIfReadOnly();
                this.tPSInstrumentSetupCentringError = value;
            }
        }

        public double TPSInstrumentSetupHeightError
        {
            get { return this.tPSInstrumentSetupHeightError; }
            set
            {
                this.ThrowIfReadOnly();
                this.tPSInstrumentSetupHeightError = value;
            }
        }

        public StandardDeviationUsage TPSStandardDeviationUsage
        {
            get { return this.tPSStandardDeviationUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.tPSStandardDeviationUsage = value;
            }
        }

        public double TPSTargetCentringError
        {
            get { return this.tPSTargetCentringError; }
            set
            {
                this.ThrowIfReadOnly();
                this.tPSTargetCentringError = value;
            }
        }

        public double TPSTargetHeightError
        {
            get { return this.tPSTargetHeightError; }
            set
            {
                this.ThrowIfReadOnly();
                this.tPSTargetHeightError = value;
            }
        }

        /// <summary>
        /// Copied into TerrestrialParameter by CreateAdjustmentParameter.
        /// </summary>
        public bool UseTPSReducedMeasurement
        {
            get { return this.useTPSReducedMeasurement; }
            set
            {
                this.ThrowIfReadOnly();
                this.useTPSReducedMeasurement = value;
            }
        }

        /// <summary>
        /// No constructor default; the enum's zero value applies until set.
        /// </summary>
        public StandardDeviationUsage LevelStandardDeviationUsage
        {
            get { return this.levelStandardDeviationUsage; }
            set
            {
                this.ThrowIfReadOnly();
                this.levelStandardDeviationUsage = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The base-class Equals must succeed first, then the metadata builder compares the fields.
        /// A failed base check skips the field comparison.
        /// </summary>
        public bool Equals(AdjustmentSettings other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// A null obj or an object of another type becomes null through the as cast before the
        /// typed overload runs.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as AdjustmentSettings);
        }

        /// <summary>
        /// Chosen when the argument's static type is IAdjustmentSettings. It goes straight to
        /// AdjustmentSettingsMetadata.AreEqual without calling base.Equals, so its path differs
        /// from the typed overload.
        /// </summary>
        public bool Equals(IAdjustmentSettings other)
        {
            return AdjustmentSettingsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Seeds the field hash with the base hash so both levels contribute. Objects that Equals
        /// treats as equal need equal hash codes, so any field added to the comparison must also
        /// feed this builder.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Freezes this instance in place and returns it, not a copy, so every existing reference
        /// sees the change. The setters' ThrowIfReadOnly calls depend on the state set here.
        /// </summary>
        public AdjustmentSettings AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Same in-place pattern with MakeConstant. Returning this allows chaining, as in new
        /// AdjustmentSettings().AsConstant().
        /// </summary>
        public AdjustmentSettings AsConstant()
        {
            this.MakeConstant();

            return this;
        }
        #endregion
    }
}
