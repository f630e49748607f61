using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [MetadataType(typeof (GNSSProcessingParametersMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSProcessingParameters : DomainObject, IGNSSProcessingParameters, IMetadataProvider,
        IEquatable<IGNSSProcessingParameters>, IEquatable<GNSSProcessingParameters>
    {
        #region Static Initialization
        private static readonly EqualsBuilder<GNSSProcessingParameters> EqualsBuilder;
        private static readonly HashCodeBuilder<GNSSProcessingParameters> HashCodeBuilder;
        static GNSSProcessingParameters()
        {
            EqualsBuilder = new EqualsBuilder<GNSSProcessingParameters>()
                .Include(u => u.AntennaCalibrationAgency)
                .Include(u => u.AntennaCalibrationCorrectionKind)
                .Include(u => u.SatelliteSystem)
                .Include(u => u.CutOffAngle)
                .Include(u => u.EphemerisKind)
                .Include(u => u.SolutionKind)
                .Include(u => u.PositionKind)
                .Include(u => u.UseXRTK)
                .Include(u => u.UseDopplerInPosition)
                .Include(u => u.FrequencyBand)
                .Include(u => u.FrequencyBandIonoFree)
                .Include(u => u.FixAmbiguitesUpTo)
                .Include(u => u.MinDurationForFloatSolution)
                .Include(u => u.IonosphericModel)
                .Include(u => u.TroposphericModel)
                .Include(u => u.ObservationSamplingRateMsec)
                .Include(u => u.OutputSamplingRateMsec)
                .Include(u => u.CalculateDopValues)
                .Include(u => u.CalculateAzimuthElevation)
                .Include(u => u.CalculateResiduals)
                .Include(u => u.CalculateStaticAsKinematic)
                .Include(u => u.PreciseInterpolation)
                .Include(u => u.DegreeOfPreciseApprox)
                .Include(u => u.DegreeOfPositionPolynom)
                .Include(u => u.DegreeOfBroadcastClockPolynom)
                .Include(u => u.DegreeOfPreciseClockPolynom)
                .Include(u => u.ValidityTimePositionPolynom)
                .Include(u => u.ValidityTimeBroadcastClockPolynom)
                .Include(u => u.ValidityTimePreciseClockPolynom)
                .Include(u => u.ComputedIonoModelMode)
                .Include(u => u.IonoSamplingRateMsec)
                .Include(u => u.DegreeOfDevHourAngle)
                .Include(u => u.DegreeOfDevLat)
                .Include(u => u.DegreeOfDevMixedCoeff)
                .Include(u => u.HeightOfSingleLayer)
                .Include(u => u.ValidityTimeOfIonoModel)
                .Include(u => u.PercentageOfValidityExpands)
                .Include(u => u.MinPercentageToAcceptAmbiguity)
                .Include(u => u.MinDurationForSingleFrequencyFix)
                .Include(u => u.MinTimeForFloatPreProcessingRun)
                .Include(u => u.MinPercentageOfIndependentAmbiguitySet)
                .Include(u => u.IncreaseAmbiguityReliability)
                .Include(u => u.MinDistanceForIonoFree)
                .Include(u => u.CycleSlipDetection)
                .Include(u => u.DOPLimit)
                .Include(u => u.DOPLimitStatic)
                .Include(u => u.DOPLimitKinematic)
                .Include(u => u.MinTimeForCommonData)
                .Include(u => u.MaxBaselineLength)
                .Include(u => u.AutoProcessingMode)
                .Include(u => u.CoordinateSeedingStrategy)
                .Include(u => u.UseSession)
                .Include(u => u.UseFloatSolutionAsReference)
                .Include(u => u.RecomputeAlreadyComputedBaselines)
                .Include(u => u.ComputeBaselinesBetweenControlPoints)
                .Compare((a, b) => ReferenceEquals(a.DisabledSatellites, b.DisabledSatellites) || (a.DisabledSatellites != null && b.DisabledSatellites != null && a.DisabledSatellites.SetEquals(b.DisabledSatellites)))
                .Include(u => u.ResultFlags)
                .Include(u => u.PZ90)
                .Compile();


            HashCodeBuilder = new HashCodeBuilder<GNSSProcessingParameters>()
                .Include(u => u.AntennaCalibrationAgency)
                .Include(u => u.AntennaCalibrationCorrectionKind)
                .Include(u => u.SatelliteSystem)
                .Include(u => u.CutOffAngle)
                .Include(u => u.EphemerisKind)
                .Include(u => u.SolutionKind)
                .Include(u => u.PositionKind)
                .Include(u => u.UseXRTK)
                .Include(u => u.UseDopplerInPosition)
                .Include(u => u.FrequencyBand)
                .Include(u => u.FrequencyBandIonoFree)
                .Include(u => u.FixAmbiguitesUpTo)
                .Include(u => u.MinDurationForFloatSolution)
                .Include(u => u.IonosphericModel)
                .Include(u => u.TroposphericModel)
                .Include(u => u.ObservationSamplingRateMsec)
                .Include(u => u.OutputSamplingRateMsec)
                .Include(u => u.CalculateDopValues)
                .Include(u => u.CalculateAzimuthElevation)
                .Include(u => u.CalculateResiduals)
                .Include(u => u.CalculateStaticAsKinematic)
                .Include(u => u.PreciseInterpolation)
                .Include(u => u.DegreeOfPreciseApprox)
                .Include(u => u.DegreeOfPositionPolynom)
                .Include(u => u.DegreeOfBroadcastClockPolynom)
                .Include(u => u.DegreeOfPreciseClockPolynom)
                .Include(u => u.ValidityTimePositionPolynom)
                .Include(u => u.ValidityTimeBroadcastClockPolynom)
                .Include(u => u.ValidityTimePreciseClockPolynom)
                .Include(u => u.ComputedIonoModelMode)
                .Include(u => u.IonoSamplingRateMsec)
                .Include(u => u.DegreeOfDevHourAngle)
                .Include(u => u.DegreeOfDevLat)
                .Include(u => u.DegreeOfDevMixedCoeff)
                .Include(u => u.HeightOfSingleLayer)
                .Include(u => u.ValidityTimeOfIonoModel)
                .Include(u => u.PercentageOfValidityExpands)
                .Include(u => u.MinPercentageToAcceptAmbiguity)
                .Include(u => u.MinDurationForSingleFrequencyFix)
                .Include(u => u.MinTimeForFloatPreProcessingRun)
                .Include(u => u.MinPercentageOfIndependentAmbiguitySet)
                .Include(u => u.IncreaseAmbiguityReliability)
                .Include(u => u.MinDistanceForIonoFree)
                .Include(u => u.CycleSlipDetection)
                .Include(u => u.DOPLimit)
                .Include(u => u.DOPLimitStatic)
                .Include(u => u.DOPLimitKinematic)
                .Include(u => u.MinTimeForCommonData)
                .Include(u => u.MaxBaselineLength)
                .Include(u => u.AutoProcessingMode)
                .Include(u => u.CoordinateSeedingStrategy)
                .Include(u => u.UseSession)
                .Include(u => u.UseFloatSolutionAsReference)
                .Include(u => u.RecomputeAlreadyComputedBaselines)
                .Include(u => u.ComputeBaselinesBetweenControlPoints)
                .Include(u => u.ResultFlags)
                .Include(u => u.PZ90)
                .Compile();

        }
        #endregion

        #region Fields
        [DataMember(Name = "aca")]
        private string antennaCalibrationAgency;
        [DataMember(Name = "acck")]
        private AntennaCorrectionKind antennaCalibrationCorrectionKind;
        [DataMember(Name = "ss")]
        private SatelliteSystem satelliteSystem;
        [DataMember(Name = "coa")]
        private double cutOffAngle;
        [DataMember(Name = "ek")]
        private EphemerisKind ephemerisKind;
        [DataMember(Name = "sk")]
        private SolutionKind solutionKind;
        [DataMember(Name = "pk")]
        private PositionKind positionKind;
        [DataMember(Name = "uxrtk")]
        private bool useXRTK;
        [DataMember(Name = "udip")]
        private bool useDopplerInPosition;
        [DataMember(Name = "f")]
        private FrequencyBand frequencyBand;
        [DataMember(Name = "fif")]
        private FrequencyBand frequencyBandIonoFree;
        [DataMember(Name = "faut")]
        private double fixAmbiguitesUpTo;
        [DataMember(Name = "mdffs")]
        private TimeSpan minDurationForFloatSolution;
        [DataMember(Name = "im")]
        private IonosphericModel ionosphericModel;
        [DataMember(Name = "tm")]
        private TroposphericModel troposphericModel;
        [DataMember(Name = "osr")]
        private int observationSamplingRateMsec;
        [DataMember(Name = "outsr")]
        private int outputSamplingRateMsec;
        [DataMember(Name = "cdv")]
        private bool calculateDopValues;
        [DataMember(Name = "cae")]
        private bool calculateAzimuthElevation;
        [DataMember(Name = "cr")]
        private bool calculateResiduals;
        [DataMember(Name = "csak")]
        private bool calculateStaticAsKinematic;
        [DataMember(Name = "pi")]
        private InterpolationKind preciseInterpolation;
        [DataMember(Name = "dpa")]
        private int degreeOfPreciseApprox;
        [DataMember(Name = "dpp")]
        private int degreeOfPositionPolynom;
        [DataMember(Name = "dbcp")]
        private int degreeOfBroadcastClockPolynom;
        [DataMember(Name = "dpcp")]
        private int degreeOfPreciseClockPolynom;
        [DataMember(Name = "vtpp")]
        private TimeSpan validityTimePositionPolynom;
        [DataMember(Name = "vtbcp")]
        private TimeSpan validityTimeBroadcastClockPolynom;
        [DataMember(Name = "vtpcp")]
        private TimeSpan validityTimePreciseClockPolynom;
        [DataMember(Name = "cimm")]
        private ComputedIonoModelMode computedIonoModelMode;
        [DataMember(Name = "isr")]
        private int ionoSamplingRateMsec;
        [DataMember(Name = "ddha")]
        private int degreeOfDevHourAngle;
        [DataMember(Name = "ddl")]
        private int degreeOfDevLat;
        [DataMember(Name = "ddmc")]
        private int degreeOfDevMixedCoeff;
        [DataMember(Name = "hsl")]
        private double heightOfSingleLayer;
        [DataMember(Name = "vtim")]
        private TimeSpan validityTimeOfIonoModel;
        [DataMember(Name = "pve")]
        private double percentageOfValidityExpands;
        [DataMember(Name = "mpaa")]
        private double minPercentageToAcceptAmbiguity;
        [DataMember(Name = "mdsff")]
        private TimeSpan minDurationForSingleFrequencyFix;
        [DataMember(Name = "mtfppr")]
        private TimeSpan minTimeForFloatPreProcessingRun;
        [DataMember(Name = "mpias")]
        private double minPercentageOfIndependentAmbiguitySet;
        [DataMember(Name = "iar")]
        private bool increaseAmbiguityReliability;
        [DataMember(Name = "mdif")]
        private double minDistanceForIonoFree;
        [DataMember(Name = "csd")]
        private CycleSlipDetection cycleSlipDetection;
        [DataMember(Name = "dl")]
        private DOPKind dOPLimit;
        [DataMember(Name = "dls")]
        private double dOPLimitStatic;
        [DataMember(Name = "dlk")]
        private double dOPLimitKinematic;
        [DataMember(Name = "mtcd")]
        private TimeSpan minTimeForCommonData;
        [DataMember(Name = "mbl")]
        private double maxBaselineLength;
        [DataMember(Name = "am")]
        private AutoProcessingMode autoProcessingMode;
        [DataMember(Name = "css")]
        private CoordinateSeedingStrategy coordinateSeedingStrategy;
        [DataMember(Name = "us")]
        private bool useSession;
        [DataMember(Name = "ufsr")]
        private bool useFloatSolutionAsReference;
        [DataMember(Name = "racb")]
        private bool recomputeAlreadyComputedBaselines;
        [DataMember(Name = "cbbcp")]
        private bool computeBaselinesBetweenControlPoints;
        [DataMember(Name = "ds")]
        private HashSet<GNSSSatelliteId> disabledSatellites;
        [DataMember(Name = "rf")]
        private GNSSKernelResultsFlags resultFlags;
        [DataMember(Name = "pz90")]
        private IHelmert3D pZ90;
        #endregion

        #region Constructors
        public GNSSProcessingParameters()
        {
            antennaCalibrationAgency = EphemerisResources.GNSSProcessingParameters_ANTENNA_CALIBRATION_AGENCY;
            antennaCalibrationCorrectionKind = AntennaCorrectionKind.Absolute;
            satelliteSystem = SatelliteSystem.GPS | SatelliteSystem.Glonass | SatelliteSystem.Galileo | SatelliteSystem.Beidou;
            cutOffAngle = 10.0*System.Math.PI/180.0;
            ephemerisKind = Gnss.EphemerisKind.Broadcast;
            solutionKind = Gnss.SolutionKind.Automatic;
            positionKind = Gnss.PositionKind.PhaseFixed;
            useXRTK = true;
            fixAmbiguitesUpTo = 300e3;
            minDurationForFloatSolution = TimeSpan.FromMinutes(5);
            ionosphericModel = Gnss.IonosphericModel.Automatic;
            troposphericModel = Gnss.TroposphericModel.Automatic;
            calculateDopValues = true;
            calculateAzimuthElevation = true;
            calculateResiduals = true;
            calculateStaticAsKinematic = true;
            preciseInterpolation = InterpolationKind.Lagrange;
            degreeOfPreciseApprox = 10;
            degreeOfPositionPolynom = 7;
            degreeOfBroadcastClockPolynom = 2;
            degreeOfPreciseClockPolynom = 2;
            validityTimePositionPolynom = TimeSpan.FromMinutes(60);
            validityTimeBroadcastClockPolynom = TimeSpan.FromMinutes(60);
            validityTimePreciseClockPolynom = TimeSpan.FromMinutes(720);
            computedIonoModelMode = Gnss.ComputedIonoModelMode.Automatic;
            ionoSamplingRateMsec = 30*1000;
            degreeOfDevHourAngle = 2;
            degreeOfDevLat = 1;
            degreeOfDevMixedCoeff = 2;
            heightOfSingleLayer = 350e3;
            validityTimeOfIonoModel = TimeSpan.FromMinutes(6 * 60);
            percentageOfValidityExpands = 0.25;
            minPercentageToAcceptAmbiguity = 0.70;
            minDurationForSingleFrequencyFix = TimeSpan.FromMinutes(5);
            minTimeForFloatPreProcessingRun = TimeSpan.FromMinutes(6);
            minPercentageOfIndependentAmbiguitySet = 0.05;
            increaseAmbiguityReliability = true;
            minDistanceForIonoFree = 15e3;
            cycleSlipDetection = Gnss.CycleSlipDetection.Automatic;
            dOPLimit = DOPKind.GDOP;
            dOPLimitStatic = 20;
            dOPLimitKinematic = 20;
            minTimeForCommonData = TimeSpan.FromMinutes(5.0);
            maxBaselineLength = 300e3;
            autoProcessingMode = AutoProcessingMode.Default;
            coordinateSeedingStrategy = CoordinateSeedingStrategy.ByTime;
            recomputeAlreadyComputedBaselines = true;
            disabledSatellites = new HashSet<GNSSSatelliteId>();
        }

        public GNSSProcessingParameters(GNSSProcessingParameters other)
        {
            antennaCalibrationAgency = EphemerisResources.GNSSProcessingParameters_ANTENNA_CALIBRATION_AGENCY;
            antennaCalibrationCorrectionKind = AntennaCorrectionKind.Absolute;
            satelliteSystem = SatelliteSystem.GPS | SatelliteSystem.Glonass | SatelliteSystem.Galileo | SatelliteSystem.Beidou;
            cutOffAngle = 10.0*System.Math.PI/180.0;
            ephemerisKind = Gnss.EphemerisKind.Broadcast;
            solutionKind = Gnss.SolutionKind.Automatic;
            positionKind = Gnss.PositionKind.PhaseFixed;
            useXRTK = true;
            fixAmbiguitesUpTo = 300e3;
            minDurationForFloatSolution = TimeSpan.FromMinutes(5);
            ionosphericModel = Gnss.IonosphericModel.Automatic;
            troposphericModel = Gnss.TroposphericModel.Automatic;
            calculateDopValues = true;
            calculateAzimuthElevation = true;
            calculateResiduals = true;
            calculateStaticAsKinematic = true;
            preciseInterpolation = InterpolationKind.Lagrange;
            degreeOfPreciseApprox = 10;
            degreeOfPositionPolynom = 7;
            degreeOfBroadcastClockPolynom = 2;
            degreeOfPreciseClockPolynom = 2;
            validityTimePositionPolynom = TimeSpan.FromMinutes(60);
            validityTimeBroadcastClockPolynom = TimeSpan.FromMinutes(60);
            validityTimePreciseClockPolynom = TimeSpan.FromMinutes(720);
            computedIonoModelMode = Gnss.ComputedIonoModelMode.Automatic;
            ionoSamplingRateMsec = 30*1000;
            degreeOfDevHourAngle = 2;
            degreeOfDevLat = 1;
            degreeOfDevMixedCoeff = 2;
            heightOfSingleLayer = 350e3;
            validityTimeOfIonoModel = TimeSpan.FromMinutes(6 * 60);
            percentageOfValidityExpands = 0.25;
            minPercentageToAcceptAmbiguity = 0.70;
            minDurationForSingleFrequencyFix = TimeSpan.FromMinutes(5);
            minTimeForFloatPreProcessingRun = TimeSpan.FromMinutes(6);
            minPercentageOfIndependentAmbiguitySet = 0.05;
            increaseAmbiguityReliability = true;
            minDistanceForIonoFree = 15e3;
            cycleSlipDetection = Gnss.CycleSlipDetection.Automatic;
            dOPLimit = DOPKind.GDOP;
            dOPLimitStatic = 20;
            dOPLimitKinematic = 20;
            minTimeForCommonData = TimeSpan.FromMinutes(5.0);
            maxBaselineLength = 300e3;
            autoProcessingMode = AutoProcessingMode.Default;
            coordinateSeedingStrategy = CoordinateSeedingStrategy.ByTime;
            recomputeAlreadyComputedBaselines = true;
            disabledSatellites = new HashSet<GNSSSatelliteId>();

            CloneFrom(other);
        }
        #endregion

        #region Properties
        public string AntennaCalibrationAgency
        {
            get { return antennaCalibrationAgency; }
            set
            {
                ThrowIfReadOnly();
                antennaCalibrationAgency = value;
            }
        }

        public AntennaCorrectionKind AntennaCalibrationCorrectionKind
        {
            get { return antennaCalibrationCorrectionKind; }
            set
            {
                ThrowIfReadOnly();
                antennaCalibrationCorrectionKind = value;
            }
        }

        public SatelliteSystem SatelliteSystem
        {
            get { return satelliteSystem; }
            set
            {
                ThrowIfReadOnly();
                satelliteSystem = value;
            }
        }

        /// <summary> 
        /// Defines in radian the cutoff angle value for satellite processing. 
        /// </summary>
        public double CutOffAngle
        {
            get { return cutOffAngle; }
            set
            {
                ThrowIfReadOnly();
                cutOffAngle = value;
            }
        }


        /// <summary> Gets or sets the Ephemeris Kind. </summary>
        /// <value> The ephemeris kind. </value>
        public EphemerisKind EphemerisKind
        {
            get { return ephemerisKind; }
            set
            {
                ThrowIfReadOnly();
                ephemerisKind = value;
            }
        }

        /// <summary> Determines the GNSS solution which have to be used for processing. </summary>
        /// <value> The solution kind. </value>
        public SolutionKind SolutionKind
        {
            get { return solutionKind; }
            set
            {
                ThrowIfReadOnly();
                solutionKind = value;
            }
        }

        /// <summary> Determines the result GNSS position kind. </summary>
        /// <value> The position kind. </value>
        public PositionKind PositionKind
        {
            get { return positionKind; }
            set
            {
                ThrowIfReadOnly();
                positionKind = value;
            }
        }

        public bool UseXRTK
        {
            get { return useXRTK; }
            set
            {
                ThrowIfReadOnly();
                useXRTK = value;
            }
        }

        public bool UseDopplerInPosition
        {
            get { return useDopplerInPosition; }
            set
            {
                ThrowIfReadOnly();
                useDopplerInPosition = value;
            }
        }

        public FrequencyBand FrequencyBand
        {
            get { return frequencyBand; }
            set
            {
                ThrowIfReadOnly();
                frequencyBand = value;
            }
        }

        public FrequencyBand FrequencyBandIonoFree
        {
            get { return frequencyBandIonoFree; }
            set
            {
                ThrowIfReadOnly();
                frequencyBandIonoFree = value;
            }
        }
        /// <summary>
        /// Defines the max baseline length in meter for which to define fixed ambiguities 
        /// </summary>
        public double FixAmbiguitesUpTo
        {
            get { return fixAmbiguitesUpTo; }
            set
            {
                ThrowIfReadOnly();
                fixAmbiguitesUpTo = value;
            }
        }

        public TimeSpan MinDurationForFloatSolution
        {
            get { return minDurationForFloatSolution; }
            set
            {
                ThrowIfReadOnly();
                minDurationForFloatSolution = value;
            }
        }

        public IonosphericModel IonosphericModel
        {
            get { return ionosphericModel; }
            set
            {
                ThrowIfReadOnly();
                ionosphericModel = value;
            }
        }

        public TroposphericModel TroposphericModel
        {
            get { return troposphericModel; }
            set
            {
                ThrowIfReadOnly();
                troposphericModel = value;
            }
        }

        public int ObservationSamplingRateMsec
        {
            get { return observationSamplingRateMsec; }
            set
            {
                ThrowIfReadOnly();
                observationSamplingRateMsec = value;
            }
        }

        public int OutputSamplingRateMsec
        {
            get { return outputSamplingRateMsec; }
            set
            {
                ThrowIfReadOnly();
                outputSamplingRateMsec = value;
            }
        }

        public bool CalculateDopValues
        {
            get { return calculateDopValues; }
            set
            {
                ThrowIfReadOnly();
                calculateDopValues = value;
            }
        }

        public bool CalculateAzimuthElevation
        {
            get { return calculateAzimuthElevation; }
            set
            {
                ThrowIfReadOnly();
                calculateAzimuthElevation = value;
            }
        }

        public bool CalculateResiduals
        {
            get { return calculateResiduals; }
            set
            {
                ThrowIfReadOnly();
                calculateResiduals = value;
            }
        }

        public bool CalculateStaticAsKinematic
        {
            get { return calculateStaticAsKinematic; }
            set
            {
                ThrowIfReadOnly();
                calculateStaticAsKinematic = value;
            }
        }

        public InterpolationKind PreciseInterpolation
        {
            get { return preciseInterpolation; }
            set
            {
                ThrowIfReadOnly();
                preciseInterpolation = value;
            }
        }

        public int DegreeOfPreciseApprox
        {
            get { return degreeOfPreciseApprox; }
            set
            {
                ThrowIfReadOnly();
                degreeOfPreciseApprox = value;
            }
        }

        public int DegreeOfPositionPolynom
        {
            get { return degreeOfPositionPolynom; }
            set
            {
                ThrowIfReadOnly();
                degreeOfPositionPolynom = value;
            }
        }

        public int DegreeOfBroadcastClockPolynom
        {
            get { return degreeOfBroadcastClockPolynom; }
            set
            {
                ThrowIfReadOnly();
                degreeOfBroadcastClockPolynom = value;
            }
        }

        public int DegreeOfPreciseClockPolynom
        {
            get { return degreeOfPreciseClockPolynom; }
            set
            {
                ThrowIfReadOnly();
                degreeOfPreciseClockPolynom = value;
            }
        }

        public TimeSpan ValidityTimePositionPolynom
        {
            get { return validityTimePositionPolynom; }
            set
            {
                ThrowIfReadOnly();
                validityTimePositionPolynom = value;
            }
        }

        public TimeSpan ValidityTimeBroadcastClockPolynom
        {
            get { return validityTimeBroadcastClockPolynom; }
            set
            {
                ThrowIfReadOnly();
                validityTimeBroadcastClockPolynom = value;
            }
        }

        public TimeSpan ValidityTimePreciseClockPolynom
        {
            get { return validityTimePreciseClockPolynom; }
            set
            {
                ThrowIfReadOnly();
                validityTimePreciseClockPolynom = value;
            }
        }

        public ComputedIonoModelMode ComputedIonoModelMode
        {
            get { return computedIonoModelMode; }
            set
            {
                ThrowIfReadOnly();
                computedIonoModelMode = value;
            }
        }

        public int IonoSamplingRateMsec
        {
            get { return ionoSamplingRateMsec; }
            set
            {
                ThrowIfReadOnly();
                ionoSamplingRateMsec = value;
            }
        }

        public int DegreeOfDevHourAngle
        {
            get { return degreeOfDevHourAngle; }
            set
            {
                ThrowIfReadOnly();
                degreeOfDevHourAngle = value;
            }
        }

        public int DegreeOfDevLat
        {
            get { return degreeOfDevLat; }
            set
            {
                ThrowIfReadOnly();
                degreeOfDevLat = value;
            }
        }

        public int DegreeOfDevMixedCoeff
        {
            get { return degreeOfDevMixedCoeff; }
            set
            {
                ThrowIfReadOnly();
                degreeOfDevMixedCoeff = value;
            }
        }

        public double HeightOfSingleLayer
        {
            get { return heightOfSingleLayer; }
            set
            {
                ThrowIfReadOnly();
                heightOfSingleLayer = value;
            }
        }

        public TimeSpan ValidityTimeOfIonoModel
        {
            get { return validityTimeOfIonoModel; }
            set
            {
                ThrowIfReadOnly();
                validityTimeOfIonoModel = value;
            }
        }

        public double PercentageOfValidityExpands
        {
            get { return percentageOfValidityExpands; }
            set
            {
                ThrowIfReadOnly();
                percentageOfValidityExpands = value;
            }
        }

        /// <summary>
        /// Defines the minimum percentage of epochs for which there are fixed ambiguities to consider the result reliable
        /// </summary>
        public double MinPercentageToAcceptAmbiguity
        {
            get { return minPercentageToAcceptAmbiguity; }
            set
            {
                ThrowIfReadOnly();
                minPercentageToAcceptAmbiguity = value;
            }
        }

        public TimeSpan MinDurationForSingleFrequencyFix
        {
            get { return minDurationForSingleFrequencyFix; }
            set
            {
                ThrowIfReadOnly();
                minDurationForSingleFrequencyFix = value;
            }
        }

        public TimeSpan MinTimeForFloatPreProcessingRun
        {
            get { return minTimeForFloatPreProcessingRun; }
            set
            {
                ThrowIfReadOnly();
                minTimeForFloatPreProcessingRun = value;
            }
        }

        public double MinPercentageOfIndependentAmbiguitySet
        {
            get { return minPercentageOfIndependentAmbiguitySet; }
            set
            {
                ThrowIfReadOnly();
                minPercentageOfIndependentAmbiguitySet = value;
            }
        }

        public bool IncreaseAmbiguityReliability
        {
            get { return increaseAmbiguityReliability; }
            set
            {
                ThrowIfReadOnly();
                increaseAmbiguityReliability = value;
            }
        }

        public double MinDistanceForIonoFree
        {
            get { return minDistanceForIonoFree; }
            set
            {
                ThrowIfReadOnly();
                minDistanceForIonoFree = value;
            }
        }

        public CycleSlipDetection CycleSlipDetection
        {
            get { return cycleSlipDetection; }
            set
            {
                ThrowIfReadOnly();
                cycleSlipDetection = value;
            }
        }

        public DOPKind DOPLimit
        {
            get { return dOPLimit; }
            set
            {
                ThrowIfReadOnly();
                dOPLimit = value;
            }
        }

        public double DOPLimitStatic
        {
            get { return dOPLimitStatic; }
            set
            {
                ThrowIfReadOnly();
                dOPLimitStatic = value;
            }
        }

        public double DOPLimitKinematic
        {
            get { return dOPLimitKinematic; }
            set
            {
                ThrowIfReadOnly();
                dOPLimitKinematic = value;
            }
        }

        public TimeSpan MinTimeForCommonData
        {
            get { return minTimeForCommonData; }
            set
            {
                ThrowIfReadOnly();
                minTimeForCommonData = value;
            }
        }

        public double MaxBaselineLength
        {
            get { return maxBaselineLength; }
            set
            {
                ThrowIfReadOnly();
                maxBaselineLength = value;
            }
        }

        public AutoProcessingMode AutoProcessingMode
        {
            get { return autoProcessingMode; }
            set
            {
                ThrowIfReadOnly();
                autoProcessingMode = value;
            }
        }

        public CoordinateSeedingStrategy CoordinateSeedingStrategy
        {
            get { return coordinateSeedingStrategy; }
            set
            {
                ThrowIfReadOnly();
                coordinateSeedingStrategy = value;
            }
        }

        public bool UseSession
        {
            get { return useSession; }
            set
            {
                ThrowIfReadOnly();
                useSession = value;
            }
        }

        public bool UseFloatSolutionAsReference
        {
            get { return useFloatSolutionAsReference; }
            set
            {
                ThrowIfReadOnly();
                useFloatSolutionAsReference = value;
            }
        }

        public bool RecomputeAlreadyComputedBaselines
        {
            get { return recomputeAlreadyComputedBaselines; }
            set
            {
                ThrowIfReadOnly();
                recomputeAlreadyComputedBaselines = value;
            }
        }

        public bool ComputeBaselinesBetweenControlPoints
        {
            get { return computeBaselinesBetweenControlPoints; }
            set
            {
                ThrowIfReadOnly();
                computeBaselinesBetweenControlPoints = value;
            }
        }

        public ISet<GNSSSatelliteId> DisabledSatellites
        {
            get { return disabledSatellites; }
        }

        public GNSSKernelResultsFlags ResultFlags
        {
            get { return resultFlags; }
            set
            {
                ThrowIfReadOnly();
                resultFlags = value;
            }
        }

        public IHelmert3D PZ90
        {
            get { return pZ90; }
            set
            {
                ThrowIfReadOnly();
                pZ90 = value;
            }
        }

        #endregion

        #region Members
        public bool Equals(GNSSProcessingParameters other)
        {
            if (other == null) return false;
            if (other.GetType() != GetType()) return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSProcessingParameters);
        }

        public bool Equals(IGNSSProcessingParameters other)
        {
            return GNSSProcessingParametersMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public GNSSProcessingParameters AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        // ReSharper disable once UnusedMember.Global
        public GNSSProcessingParameters AsConstant()
        {
            MakeConstant();

            return this;
        }

        public GNSSProcessingParameters CreateWritableClone()
        {
            return new GNSSProcessingParameters(this);
        }
        #endregion

        // Switches that 069 (Alrinor.Sprout.Windows.Components.Gnss) clears before standard (single) processing.
        public bool AdvancedAnalysis { get; set; }

        public bool UseAdvancedPpkSettings { get; set; }
    }
}
