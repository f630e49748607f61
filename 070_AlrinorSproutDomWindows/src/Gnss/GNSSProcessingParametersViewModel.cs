using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Geomatics.Tps;
namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	/// <summary>
	/// <para>Defines the <see cref="GNSSProcessingParametersViewModel"/></para>
	/// </summary>
	/// <created>11/06/2015</created>
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSProcessingParametersMetadata))]
	public class GNSSProcessingParametersViewModel
		: SproutDomainViewModel, IGNSSProcessingParameters, IMetadataProvider, IEquatable<IGNSSProcessingParameters>
	{
		private string antennaCalibrationAgency;
		private Lazy<EnumViewModel> antennaCalibrationCorrectionKindViewModel;
		private AntennaCorrectionKind antennaCalibrationCorrectionKind;
		private Lazy<EnumViewModel> satelliteSystemViewModel;
		private SatelliteSystem satelliteSystem;
		private double cutOffAngle;
		private Lazy<EnumViewModel> ephemerisKindViewModel;
		private EphemerisKind ephemerisKind;
		private Lazy<EnumViewModel> solutionKindViewModel;
		private SolutionKind solutionKind;
		private Lazy<EnumViewModel> positionKindViewModel;
		private PositionKind positionKind;
		private bool useXRTK;
		private bool useDopplerInPosition;
		private Lazy<EnumViewModel> frequencyBandViewModel;
		private FrequencyBand frequencyBand;
		private Lazy<EnumViewModel> frequencyBandIonoFreeViewModel;
		private FrequencyBand frequencyBandIonoFree;
		private double fixAmbiguitesUpTo;
		private TimeSpan minDurationForFloatSolution;
		private Lazy<EnumViewModel> ionosphericModelViewModel;
		private IonosphericModel ionosphericModel;
		private Lazy<EnumViewModel> troposphericModelViewModel;
		private TroposphericModel troposphericModel;
		private int observationSamplingRateMsec;
		private int outputSamplingRateMsec;
		private bool calculateDopValues;
		private bool calculateAzimuthElevation;
		private bool calculateResiduals;
		private bool calculateStaticAsKinematic;
		private Lazy<EnumViewModel> preciseInterpolationViewModel;
		private InterpolationKind preciseInterpolation;
		private int degreeOfPreciseApprox;
		private int degreeOfPositionPolynom;
		private int degreeOfBroadcastClockPolynom;
		private int degreeOfPreciseClockPolynom;
		private TimeSpan validityTimePositionPolynom;
		private TimeSpan validityTimeBroadcastClockPolynom;
		private TimeSpan validityTimePreciseClockPolynom;
		private Lazy<EnumViewModel> computedIonoModelModeViewModel;
		private ComputedIonoModelMode computedIonoModelMode;
		private int ionoSamplingRateMsec;
		private int degreeOfDevHourAngle;
		private int degreeOfDevLat;
		private int degreeOfDevMixedCoeff;
		private double heightOfSingleLayer;
		private TimeSpan validityTimeOfIonoModel;
		private double percentageOfValidityExpands;
		private double minPercentageToAcceptAmbiguity;
		private TimeSpan minDurationForSingleFrequencyFix;
		private TimeSpan minTimeForFloatPreProcessingRun;
		private double minPercentageOfIndependentAmbiguitySet;
		private bool increaseAmbiguityReliability;
		private double minDistanceForIonoFree;
		private Lazy<EnumViewModel> cycleSlipDetectionViewModel;
		private CycleSlipDetection cycleSlipDetection;
		private Lazy<EnumViewModel> dOPLimitViewModel;
		private DOPKind dOPLimit;
		private double dOPLimitStatic;
		private double dOPLimitKinematic;
		private TimeSpan minTimeForCommonData;
		private double maxBaselineLength;
		private Lazy<EnumViewModel> autoProcessingModeViewModel;
		private AutoProcessingMode autoProcessingMode;
		private Lazy<EnumViewModel> coordinateSeedingStrategyViewModel;
		private CoordinateSeedingStrategy coordinateSeedingStrategy;
		private bool useSession;
		private bool useFloatSolutionAsReference;
		private bool recomputeAlreadyComputedBaselines;
		private bool computeBaselinesBetweenControlPoints;
		private HashSet<GNSSSatelliteId> disabledSatellites;
		private GNSSKernelResultsFlags resultFlags;
		private IHelmert3D pZ90;
		/// <summary>
		/// <para>Initializes a new instance of the <see cref="GNSSProcessingParametersViewModel"/> class.</para>
		/// </summary>
		/// <param name="boxedObject">The boxed object.</param>
		/// <created>11/06/2015</created>
		public GNSSProcessingParametersViewModel(GNSSProcessingParameters boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new System.ArgumentNullException("Cannot be null.");
			}
			this.BoxedObject = boxedObject;
		}
		/// <summary>
		/// <para>Initializes a new instance of the <see cref="GNSSProcessingParametersViewModel"/> class.</para>
		/// </summary>
		/// <created>11/06/2015</created>
		protected GNSSProcessingParametersViewModel()
		{
			this.antennaCalibrationAgency = "";
			this.antennaCalibrationCorrectionKind = global::Alrinor.Sprout.Dom.Gnss.AntennaCorrectionKind.DepModel;
			this.satelliteSystem = global::Alrinor.Sprout.Dom.Gnss.SatelliteSystem.All;
			this.cutOffAngle = 0.17453292519943295;
			this.ephemerisKind = global::Alrinor.Sprout.Dom.Gnss.EphemerisKind.Ultra3;
			this.solutionKind = global::Alrinor.Sprout.Dom.Gnss.SolutionKind.Single;
			this.positionKind = global::Alrinor.Sprout.Dom.Gnss.PositionKind.PhaseFixed;
			this.useXRTK = true;
			this.fixAmbiguitesUpTo = 300000.0;
			this.minDurationForFloatSolution = TimeSpan.FromMinutes(5.0);
			this.ionosphericModel = global::Alrinor.Sprout.Dom.Gnss.IonosphericModel.Iono2;
			this.troposphericModel = global::Alrinor.Sprout.Dom.Gnss.TroposphericModel.MOPS;
			this.calculateDopValues = true;
			this.calculateAzimuthElevation = true;
			this.calculateResiduals = true;
			this.calculateStaticAsKinematic = true;
			this.preciseInterpolation = global::Alrinor.Sprout.Dom.Gnss.InterpolationKind.Polynom;
			this.degreeOfPreciseApprox = 10;
			this.degreeOfPositionPolynom = 7;
			this.degreeOfBroadcastClockPolynom = 2;
			this.degreeOfPreciseClockPolynom = 2;
			this.validityTimePositionPolynom = TimeSpan.FromMinutes(60.0);
			this.validityTimeBroadcastClockPolynom = TimeSpan.FromMinutes(60.0);
			this.validityTimePreciseClockPolynom = TimeSpan.FromMinutes(720.0);
			this.computedIonoModelMode = global::Alrinor.Sprout.Dom.Gnss.ComputedIonoModelMode.Automatic;
			this.ionoSamplingRateMsec = 30000;
			this.degreeOfDevHourAngle = 2;
			this.degreeOfDevLat = 1;
			this.degreeOfDevMixedCoeff = 2;
			this.heightOfSingleLayer = 350000.0;
			this.validityTimeOfIonoModel = TimeSpan.FromMinutes(360.0);
			this.percentageOfValidityExpands = 0.25;
			this.minPercentageToAcceptAmbiguity = 0.7;
			this.minDurationForSingleFrequencyFix = TimeSpan.FromMinutes(5.0);
			this.minTimeForFloatPreProcessingRun = TimeSpan.FromMinutes(6.0);
			this.minPercentageOfIndependentAmbiguitySet = 0.05;
			this.increaseAmbiguityReliability = true;
			this.minDistanceForIonoFree = 15000.0;
			this.cycleSlipDetection = global::Alrinor.Sprout.Dom.Gnss.CycleSlipDetection.GF;
			this.dOPLimit = global::Alrinor.Sprout.Dom.Gnss.DOPKind.PDOP;
			this.dOPLimitStatic = 20.0;
			this.dOPLimitKinematic = 20.0;
			this.minTimeForCommonData = TimeSpan.FromMinutes(5.0);
			this.maxBaselineLength = 300000.0;
			this.autoProcessingMode = global::Alrinor.Sprout.Dom.Gnss.AutoProcessingMode.NonStop;
			this.coordinateSeedingStrategy = global::Alrinor.Sprout.Dom.Gnss.CoordinateSeedingStrategy.AllFixOrRoughPrefferred;
			this.recomputeAlreadyComputedBaselines = true;
			this.disabledSatellites = new HashSet<GNSSSatelliteId>();
			this.antennaCalibrationCorrectionKindViewModel = new Lazy<EnumViewModel>(this.CreateAntennaCalibrationCorrectionKindViewModel);
			this.satelliteSystemViewModel = new Lazy<EnumViewModel>(this.CreateSatelliteSystemViewModel);
			this.ephemerisKindViewModel = new Lazy<EnumViewModel>(this.CreateEphemerisKindViewModel);
			this.solutionKindViewModel = new Lazy<EnumViewModel>(this.CreateSolutionKindViewModel);
			this.positionKindViewModel = new Lazy<EnumViewModel>(this.CreatePositionKindViewModel);
			this.frequencyBandViewModel = new Lazy<EnumViewModel>(this.CreateFrequencyBandViewModel);
			this.frequencyBandIonoFreeViewModel = new Lazy<EnumViewModel>(this.CreateFrequencyBandIonoFreeViewModel);
			this.ionosphericModelViewModel = new Lazy<EnumViewModel>(this.CreateIonosphericModelViewModel);
			this.troposphericModelViewModel = new Lazy<EnumViewModel>(this.CreateTroposphericModelViewModel);
			this.preciseInterpolationViewModel = new Lazy<EnumViewModel>(this.CreatePreciseInterpolationViewModel);
			this.computedIonoModelModeViewModel = new Lazy<EnumViewModel>(this.CreateComputedIonoModelModeViewModel);
			this.cycleSlipDetectionViewModel = new Lazy<EnumViewModel>(this.CreateCycleSlipDetectionViewModel);
			this.dOPLimitViewModel = new Lazy<EnumViewModel>(this.CreateDOPLimitViewModel);
			this.autoProcessingModeViewModel = new Lazy<EnumViewModel>(this.CreateAutoProcessingModeViewModel);
			this.coordinateSeedingStrategyViewModel = new Lazy<EnumViewModel>(this.CreateCoordinateSeedingStrategyViewModel);
		}
		/// <summary>
		/// <para>Gets or sets the AntennaCalibrationAgency</para>
		/// </summary>
		/// <value>The AntennaCalibrationAgency</value>
		/// <created>11/06/2015</created>
		public string AntennaCalibrationAgency
		{
			get
			{
				return this.antennaCalibrationAgency;
			}
			set
			{
				if (!object.Equals(value, this.antennaCalibrationAgency))
				{
					this.antennaCalibrationAgency = value;
					this.RaisePropertyChangedEvent("AntennaCalibrationAgency");
				}
			}
		}
		/// <summary>
		/// <para>Gets the AntennaCalibrationCorrectionKindViewModel</para>
		/// </summary>
		/// <value>The AntennaCalibrationCorrectionKindViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel AntennaCalibrationCorrectionKindViewModel
		{
			get
			{
				return this.antennaCalibrationCorrectionKindViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the AntennaCalibrationCorrectionKind</para>
		/// </summary>
		/// <value>The AntennaCalibrationCorrectionKind</value>
		/// <created>11/06/2015</created>
		public AntennaCorrectionKind AntennaCalibrationCorrectionKind
		{
			get
			{
				return this.antennaCalibrationCorrectionKind;
			}
			set
			{
				this.antennaCalibrationCorrectionKind = value;
				RaisePropertyChangedEvent("AntennaCalibrationCorrectionKind");
				if (this.antennaCalibrationCorrectionKindViewModel.IsValueCreated) this.antennaCalibrationCorrectionKindViewModel.Value.Value = this.antennaCalibrationCorrectionKind;
			}
		}
		/// <summary>
		/// <para>Updates the antenna calibration correction kind described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateAntennaCalibrationCorrectionKind(object sender, PropertyChangedEventArgs e)
		{
			this.antennaCalibrationCorrectionKind = (global::Alrinor.Sprout.Dom.Gnss.AntennaCorrectionKind)this.antennaCalibrationCorrectionKindViewModel.Value.Value;
			this.RaisePropertyChangedEvent("AntennaCalibrationCorrectionKind");
		}
		/// <summary>
		/// <para>Creates the antenna calibration correction kind view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateAntennaCalibrationCorrectionKindViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.AntennaCorrectionKind), this.antennaCalibrationCorrectionKind);
			result.PropertyChanged += this.UpdateAntennaCalibrationCorrectionKind;
			return result;
		}
		/// <summary>
		/// <para>Gets the SatelliteSystemViewModel</para>
		/// </summary>
		/// <value>The SatelliteSystemViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel SatelliteSystemViewModel
		{
			get
			{
				return this.satelliteSystemViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the SatelliteSystem</para>
		/// </summary>
		/// <value>The SatelliteSystem</value>
		/// <created>11/06/2015</created>
		public SatelliteSystem SatelliteSystem
		{
			get
			{
				return this.satelliteSystem;
			}
			set
			{
				this.satelliteSystem = value;
				RaisePropertyChangedEvent("SatelliteSystem");
				if (this.satelliteSystemViewModel.IsValueCreated) this.satelliteSystemViewModel.Value.Value = this.satelliteSystem;
			}
		}
		/// <summary>
		/// <para>Updates the satellite system described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateSatelliteSystem(object sender, PropertyChangedEventArgs e)
		{
			this.satelliteSystem = (global::Alrinor.Sprout.Dom.Gnss.SatelliteSystem)this.satelliteSystemViewModel.Value.Value;
			this.RaisePropertyChangedEvent("SatelliteSystem");
		}
		/// <summary>
		/// <para>Creates the satellite system view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateSatelliteSystemViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.SatelliteSystem), this.satelliteSystem);
			result.PropertyChanged += this.UpdateSatelliteSystem;
			return result;
		}
		/// <summary>
		/// <para>Gets or sets the CutOffAngle</para>
		/// </summary>
		/// <value>The CutOffAngle</value>
		/// <created>11/06/2015</created>
		public double CutOffAngle
		{
			get
			{
				return this.cutOffAngle;
			}
			set
			{
				if (!object.Equals(value, this.cutOffAngle))
				{
					this.cutOffAngle = value;
					this.RaisePropertyChangedEvent("CutOffAngle");
				}
			}
		}
		/// <summary>
		/// <para>Gets the EphemerisKindViewModel</para>
		/// </summary>
		/// <value>The EphemerisKindViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel EphemerisKindViewModel
		{
			get
			{
				return this.ephemerisKindViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the EphemerisKind</para>
		/// </summary>
		/// <value>The EphemerisKind</value>
		/// <created>11/06/2015</created>
		public EphemerisKind EphemerisKind
		{
			get
			{
				return this.ephemerisKind;
			}
			set
			{
				this.ephemerisKind = value;
				RaisePropertyChangedEvent("EphemerisKind");
				if (this.ephemerisKindViewModel.IsValueCreated) this.ephemerisKindViewModel.Value.Value = this.ephemerisKind;
			}
		}
		/// <summary>
		/// <para>Updates the ephemeris kind described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateEphemerisKind(object sender, PropertyChangedEventArgs e)
		{
			this.ephemerisKind = (global::Alrinor.Sprout.Dom.Gnss.EphemerisKind)(object)ephemerisKindViewModel.Value.Value;
			this.RaisePropertyChangedEvent("EphemerisKind");
		}
		/// <summary>
		/// <para>Creates the ephemeris kind view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateEphemerisKindViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.EphemerisKind), this.ephemerisKind);
			result.PropertyChanged += this.UpdateEphemerisKind;
			return result;
		}
		/// <summary>
		/// <para>Gets the SolutionKindViewModel</para>
		/// </summary>
		/// <value>The SolutionKindViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel SolutionKindViewModel
		{
			get
			{
				return this.solutionKindViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the SolutionKind</para>
		/// </summary>
		/// <value>The SolutionKind</value>
		/// <created>11/06/2015</created>
		public SolutionKind SolutionKind
		{
			get
			{
				return this.solutionKind;
			}
			set
			{
				this.solutionKind = value;
				RaisePropertyChangedEvent("SolutionKind");
				if (this.solutionKindViewModel.IsValueCreated) this.solutionKindViewModel.Value.Value = this.solutionKind;
			}
		}
		/// <summary>
		/// <para>Updates the solution kind described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateSolutionKind(object sender, PropertyChangedEventArgs e)
		{
			this.solutionKind = (global::Alrinor.Sprout.Dom.Gnss.SolutionKind)this.solutionKindViewModel.Value.Value;
			this.RaisePropertyChangedEvent("SolutionKind");
		}
		/// <summary>
		/// <para>Creates the solution kind view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateSolutionKindViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.SolutionKind), this.solutionKind);
			result.PropertyChanged += this.UpdateSolutionKind;
			return result;
		}
		/// <summary>
		/// <para>Gets the PositionKindViewModel</para>
		/// </summary>
		/// <value>The PositionKindViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel PositionKindViewModel
		{
			get
			{
				return this.positionKindViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the PositionKind</para>
		/// </summary>
		/// <value>The PositionKind</value>
		/// <created>11/06/2015</created>
		public PositionKind PositionKind
		{
			get
			{
				return this.positionKind;
			}
			set
			{
				this.positionKind = value;
				RaisePropertyChangedEvent("PositionKind");
				if (this.positionKindViewModel.IsValueCreated) this.positionKindViewModel.Value.Value = this.positionKind;
			}
		}
		/// <summary>
		/// <para>Updates the position kind described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdatePositionKind(object sender, PropertyChangedEventArgs e)
		{
			this.positionKind = (global::Alrinor.Sprout.Dom.Gnss.PositionKind)(object)positionKindViewModel.Value.Value;
			this.RaisePropertyChangedEvent("PositionKind");
		}
		/// <summary>
		/// <para>Creates the position kind view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreatePositionKindViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.PositionKind), this.positionKind);
			result.PropertyChanged += this.UpdatePositionKind;
			return result;
		}
		/// <summary>
		/// <para>Gets or sets the UseXRTK</para>
		/// </summary>
		/// <value>The UseXRTK</value>
		/// <created>11/06/2015</created>
		public bool UseXRTK
		{
			get
			{
				return this.useXRTK;
			}
			set
			{
				if (!object.Equals(value, this.useXRTK))
				{
					this.useXRTK = value;
					this.RaisePropertyChangedEvent("UseXRTK");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the UseDopplerInPosition</para>
		/// </summary>
		/// <value>The UseDopplerInPosition</value>
		/// <created>11/06/2015</created>
		public bool UseDopplerInPosition
		{
			get
			{
				return this.useDopplerInPosition;
			}
			set
			{
				if (!object.Equals(value, this.useDopplerInPosition))
				{
					this.useDopplerInPosition = value;
					this.RaisePropertyChangedEvent("UseDopplerInPosition");
				}
			}
		}
		/// <summary>
		/// <para>Gets the FrequencyBandViewModel</para>
		/// </summary>
		/// <value>The FrequencyBandViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel FrequencyBandViewModel
		{
			get
			{
				return this.frequencyBandViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the FrequencyBand</para>
		/// </summary>
		/// <value>The FrequencyBand</value>
		/// <created>11/06/2015</created>
		public FrequencyBand FrequencyBand
		{
			get
			{
				return this.frequencyBand;
			}
			set
			{
				this.frequencyBand = value;
				RaisePropertyChangedEvent("FrequencyBand");
				if (this.frequencyBandViewModel.IsValueCreated) this.frequencyBandViewModel.Value.Value = this.frequencyBand;
			}
		}
		/// <summary>
		/// <para>Updates the frequency band described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateFrequencyBand(object sender, PropertyChangedEventArgs e)
		{
			this.frequencyBand = (global::Alrinor.Sprout.Dom.Gnss.FrequencyBand)this.frequencyBandViewModel.Value.Value;
			this.RaisePropertyChangedEvent("FrequencyBand");
		}
		/// <summary>
		/// <para>Creates the frequency band view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateFrequencyBandViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.FrequencyBand), this.frequencyBand);
			result.PropertyChanged += this.UpdateFrequencyBand;
			return result;
		}
		/// <summary>
		/// <para>Gets the FrequencyBandIonoFreeViewModel</para>
		/// </summary>
		/// <value>The FrequencyBandIonoFreeViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel FrequencyBandIonoFreeViewModel
		{
			get
			{
				return this.frequencyBandIonoFreeViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the FrequencyBandIonoFree</para>
		/// </summary>
		/// <value>The FrequencyBandIonoFree</value>
		/// <created>11/06/2015</created>
		public FrequencyBand FrequencyBandIonoFree
		{
			get
			{
				return this.frequencyBandIonoFree;
			}
			set
			{
				this.frequencyBandIonoFree = value;
				RaisePropertyChangedEvent("FrequencyBandIonoFree");
				if (this.frequencyBandIonoFreeViewModel.IsValueCreated) this.frequencyBandIonoFreeViewModel.Value.Value = this.frequencyBandIonoFree;
			}
		}
		/// <summary>
		/// <para>Updates the frequency band iono free described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateFrequencyBandIonoFree(object sender, PropertyChangedEventArgs e)
		{
			this.frequencyBandIonoFree = (global::Alrinor.Sprout.Dom.Gnss.FrequencyBand)(object)this.frequencyBandIonoFreeViewModel.Value.Value;
			this.RaisePropertyChangedEvent("FrequencyBandIonoFree");
		}
		/// <summary>
		/// <para>Creates the frequency band iono free view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateFrequencyBandIonoFreeViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.FrequencyBand), this.frequencyBandIonoFree);
			result.PropertyChanged += this.UpdateFrequencyBandIonoFree;
			return result;
		}
		/// <summary>
		/// <para>Gets or sets the FixAmbiguitesUpTo</para>
		/// </summary>
		/// <value>The FixAmbiguitesUpTo</value>
		/// <created>11/06/2015</created>
		public double FixAmbiguitesUpTo
		{
			get
			{
				return this.fixAmbiguitesUpTo;
			}
			set
			{
				if (!object.Equals(value, this.fixAmbiguitesUpTo))
				{
					this.fixAmbiguitesUpTo = value;
					this.RaisePropertyChangedEvent("FixAmbiguitesUpTo");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the MinDurationForFloatSolution</para>
		/// </summary>
		/// <value>The MinDurationForFloatSolution</value>
		/// <created>11/06/2015</created>
		public TimeSpan MinDurationForFloatSolution
		{
			get
			{
				return this.minDurationForFloatSolution;
			}
			set
			{
				if (!object.Equals(value, this.minDurationForFloatSolution))
				{
					this.minDurationForFloatSolution = value;
					this.RaisePropertyChangedEvent("MinDurationForFloatSolution");
				}
			}
		}
		/// <summary>
		/// <para>Gets the IonosphericModelViewModel</para>
		/// </summary>
		/// <value>The IonosphericModelViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel IonosphericModelViewModel
		{
			get
			{
				return this.ionosphericModelViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the IonosphericModel</para>
		/// </summary>
		/// <value>The IonosphericModel</value>
		/// <created>11/06/2015</created>
		public IonosphericModel IonosphericModel
		{
			get
			{
				return this.ionosphericModel;
			}
			set
			{
				this.ionosphericModel = value;
				RaisePropertyChangedEvent("IonosphericModel");
				if (this.ionosphericModelViewModel.IsValueCreated) this.ionosphericModelViewModel.Value.Value = this.ionosphericModel;
			}
		}
		/// <summary>
		/// <para>Updates the ionospheric model described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateIonosphericModel(object sender, PropertyChangedEventArgs e)
		{
			this.ionosphericModel = (global::Alrinor.Sprout.Dom.Gnss.IonosphericModel)this.ionosphericModelViewModel.Value.Value;
			this.RaisePropertyChangedEvent("IonosphericModel");
		}
		/// <summary>
		/// <para>Creates the ionospheric model view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateIonosphericModelViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.IonosphericModel), this.ionosphericModel);
			result.PropertyChanged += this.UpdateIonosphericModel;
			return result;
		}
		/// <summary>
		/// <para>Gets the TroposphericModelViewModel</para>
		/// </summary>
		/// <value>The TroposphericModelViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel TroposphericModelViewModel
		{
			get
			{
				return this.troposphericModelViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the TroposphericModel</para>
		/// </summary>
		/// <value>The TroposphericModel</value>
		/// <created>11/06/2015</created>
		public TroposphericModel TroposphericModel
		{
			get
			{
				return this.troposphericModel;
			}
			set
			{
				this.troposphericModel = value;
				RaisePropertyChangedEvent("TroposphericModel");
				if (this.troposphericModelViewModel.IsValueCreated) this.troposphericModelViewModel.Value.Value = this.troposphericModel;
			}
		}
		/// <summary>
		/// <para>Updates the troposheric model described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateTroposphericModel(object sender, PropertyChangedEventArgs e)
		{
			this.troposphericModel = (global::Alrinor.Sprout.Dom.Gnss.TroposphericModel)this.troposphericModelViewModel.Value.Value;
			this.RaisePropertyChangedEvent("TroposphericModel");
		}
		/// <summary>
		/// <para>Creates the tropospheric model view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateTroposphericModelViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.TroposphericModel), this.troposphericModel);
			result.PropertyChanged += this.UpdateTroposphericModel;
			return result;
		}
		/// <summary>
		/// <para>Gets or sets the ObservationSamplingRateMsec</para>
		/// </summary>
		/// <value>The ObservationSamplingRateMsec</value>
		/// <created>11/06/2015</created>
		public int ObservationSamplingRateMsec
		{
			get
			{
				return this.observationSamplingRateMsec;
			}
			set
			{
				if (!object.Equals(value, this.observationSamplingRateMsec))
				{
					this.observationSamplingRateMsec = value;
					this.RaisePropertyChangedEvent("ObservationSamplingRateMsec");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the OutputSamplingRateMsec</para>
		/// </summary>
		/// <value>The OutputSamplingRateMsec</value>
		/// <created>11/06/2015</created>
		public int OutputSamplingRateMsec
		{
			get
			{
				return this.outputSamplingRateMsec;
			}
			set
			{
				if (!object.Equals(value, this.outputSamplingRateMsec))
				{
					this.outputSamplingRateMsec = value;
					this.RaisePropertyChangedEvent("OutputSamplingRateMsec");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the CalculateDopValues</para>
		/// </summary>
		/// <value>The CalculateDopValues</value>
		/// <created>11/06/2015</created>
		public bool CalculateDopValues
		{
			get
			{
				return this.calculateDopValues;
			}
			set
			{
				if (!object.Equals(value, this.calculateDopValues))
				{
					this.calculateDopValues = value;
					this.RaisePropertyChangedEvent("CalculateDopValues");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the CalculateAzimuthElevation</para>
		/// </summary>
		/// <value>The CalculateAzimuthElevation</value>
		/// <created>11/06/2015</created>
		public bool CalculateAzimuthElevation
		{
			get
			{
				return this.calculateAzimuthElevation;
			}
			set
			{
				if (!object.Equals(value, this.calculateAzimuthElevation))
				{
					this.calculateAzimuthElevation = value;
					this.RaisePropertyChangedEvent("CalculateAzimuthElevation");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the CalculateResiduals</para>
		/// </summary>
		/// <value>The CalculateResiduals</value>
		/// <created>11/06/2015</created>
		public bool CalculateResiduals
		{
			get
			{
				return this.calculateResiduals;
			}
			set
			{
				if (!object.Equals(value, this.calculateResiduals))
				{
					this.calculateResiduals = value;
					this.RaisePropertyChangedEvent("CalculateResiduals");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the CalculateStaticAsKinematic</para>
		/// </summary>
		/// <value>The CalculateStaticAsKinematic</value>
		/// <created>11/06/2015</created>
		public bool CalculateStaticAsKinematic
		{
			get
			{
				return this.calculateStaticAsKinematic;
			}
			set
			{
				if (!object.Equals(value, this.calculateStaticAsKinematic))
				{
					this.calculateStaticAsKinematic = value;
					this.RaisePropertyChangedEvent("CalculateStaticAsKinematic");
				}
			}
		}
		/// <summary>
		/// <para>Gets the PreciseInterpolationViewModel</para>
		/// </summary>
		/// <value>The PreciseInterpolationViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel PreciseInterpolationViewModel
		{
			get
			{
				return this.preciseInterpolationViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the PreciseInterpolation</para>
		/// </summary>
		/// <value>The PreciseInterpolation</value>
		/// <created>11/06/2015</created>
		public InterpolationKind PreciseInterpolation
		{
			get
			{
				return this.preciseInterpolation;
			}
			set
			{
				this.preciseInterpolation = value;
				RaisePropertyChangedEvent("PreciseInterpolation");
				if (this.preciseInterpolationViewModel.IsValueCreated) this.preciseInterpolationViewModel.Value.Value = this.preciseInterpolation;
			}
		}
		/// <summary>
		/// <para>Updates the precise interpolation described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdatePreciseInterpolation(object sender, PropertyChangedEventArgs e)
		{
			this.preciseInterpolation = (global::Alrinor.Sprout.Dom.Gnss.InterpolationKind)this.preciseInterpolationViewModel.Value.Value;
			this.RaisePropertyChangedEvent("PreciseInterpolation");
		}
		/// <summary>
		/// <para>Creates the precise interpolation view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreatePreciseInterpolationViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.InterpolationKind), this.preciseInterpolation);
			result.PropertyChanged += this.UpdatePreciseInterpolation;
			return result;
		}
		/// <summary>
		/// <para>Gets or sets the DegreeOfPreciseApprox</para>
		/// </summary>
		/// <value>The DegreeOfPreciseApprox</value>
		/// <created>11/06/2015</created>
		public int DegreeOfPreciseApprox
		{
			get
			{
				return this.degreeOfPreciseApprox;
			}
			set
			{
				if (!object.Equals(value, this.degreeOfPreciseApprox))
				{
					this.degreeOfPreciseApprox = value;
					this.RaisePropertyChangedEvent("DegreeOfPreciseApprox");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the DegreeOfPositionPolynom</para>
		/// </summary>
		/// <value>The DegreeOfPositionPolynom</value>
		/// <created>11/06/2015</created>
		public int DegreeOfPositionPolynom
		{
			get
			{
				return this.degreeOfPositionPolynom;
			}
			set
			{
				if (!object.Equals(value, this.degreeOfPositionPolynom))
				{
					this.degreeOfPositionPolynom = value;
					this.RaisePropertyChangedEvent("DegreeOfPositionPolynom");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the DegreeOfBroadcastClockPolynom</para>
		/// </summary>
		/// <value>The DegreeOfBroadcastClockPolynom</value>
		/// <created>11/06/2015</created>
		public int DegreeOfBroadcastClockPolynom
		{
			get
			{
				return this.degreeOfBroadcastClockPolynom;
			}
			set
			{
				if (!object.Equals(value, this.degreeOfBroadcastClockPolynom))
				{
					this.degreeOfBroadcastClockPolynom = value;
					this.RaisePropertyChangedEvent("DegreeOfBroadcastClockPolynom");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the DegreeOfPreciseClockPolynom</para>
		/// </summary>
		/// <value>The DegreeOfPreciseClockPolynom</value>
		/// <created>11/06/2015</created>
		public int DegreeOfPreciseClockPolynom
		{
			get
			{
				return this.degreeOfPreciseClockPolynom;
			}
			set
			{
				if (!object.Equals(value, this.degreeOfPreciseClockPolynom))
				{
					this.degreeOfPreciseClockPolynom = value;
					this.RaisePropertyChangedEvent("DegreeOfPreciseClockPolynom");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the ValidityTimePositionPolynom</para>
		/// </summary>
		/// <value>The ValidityTimePositionPolynom</value>
		/// <created>11/06/2015</created>
		public TimeSpan ValidityTimePositionPolynom
		{
			get
			{
				return this.validityTimePositionPolynom;
			}
			set
			{
				if (!object.Equals(value, this.validityTimePositionPolynom))
				{
					this.validityTimePositionPolynom = value;
					this.RaisePropertyChangedEvent("ValidityTimePositionPolynom");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the ValidityTimeBroadcastClockPolynom</para>
		/// </summary>
		/// <value>The ValidityTimeBroadcastClockPolynom</value>
		/// <created>11/06/2015</created>
		public TimeSpan ValidityTimeBroadcastClockPolynom
		{
			get
			{
				return this.validityTimeBroadcastClockPolynom;
			}
			set
			{
				if (!object.Equals(value, this.validityTimeBroadcastClockPolynom))
				{
					this.validityTimeBroadcastClockPolynom = value;
					this.RaisePropertyChangedEvent("ValidityTimeBroadcastClockPolynom");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the ValidityTimePreciseClockPolynom</para>
		/// </summary>
		/// <value>The ValidityTimePreciseClockPolynom</value>
		/// <created>11/06/2015</created>
		public TimeSpan ValidityTimePreciseClockPolynom
		{
			get
			{
				return this.validityTimePreciseClockPolynom;
			}
			set
			{
				if (!object.Equals(value, this.validityTimePreciseClockPolynom))
				{
					this.validityTimePreciseClockPolynom = value;
					this.RaisePropertyChangedEvent("ValidityTimePreciseClockPolynom");
				}
			}
		}
		/// <summary>
		/// <para>Gets the ComputedIonoModelModeViewModel</para>
		/// </summary>
		/// <value>The ComputedIonoModelModeViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel ComputedIonoModelModeViewModel
		{
			get
			{
				return this.computedIonoModelModeViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the ComputedIonoModelMode</para>
		/// </summary>
		/// <value>The ComputedIonoModelMode</value>
		/// <created>11/06/2015</created>
		public ComputedIonoModelMode ComputedIonoModelMode
		{
			get
			{
				return this.computedIonoModelMode;
			}
			set
			{
				this.computedIonoModelMode = value;
				RaisePropertyChangedEvent("ComputedIonoModelMode");
				if (this.computedIonoModelModeViewModel.IsValueCreated) this.computedIonoModelModeViewModel.Value.Value = this.computedIonoModelMode;
			}
		}
		/// <summary>
		/// <para>Updates the compute iono model mode described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateComputedIonoModelMode(object sender, PropertyChangedEventArgs e)
		{
			this.computedIonoModelMode = (global::Alrinor.Sprout.Dom.Gnss.ComputedIonoModelMode)(object)this.computedIonoModelModeViewModel.Value.Value;
			this.RaisePropertyChangedEvent("ComputedIonoModelMode");
		}
		/// <summary>
		/// <para>Creates the computed iono model mode view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateComputedIonoModelModeViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.ComputedIonoModelMode), this.computedIonoModelMode);
			result.PropertyChanged += this.UpdateComputedIonoModelMode;
			return result;
		}
		/// <summary>
		/// <para>Gets or sets the IonoSamplingRateMsec</para>
		/// </summary>
		/// <value>The IonoSamplingRateMsec</value>
		/// <created>11/06/2015</created>
		public int IonoSamplingRateMsec
		{
			get
			{
				return this.ionoSamplingRateMsec;
			}
			set
			{
				if (!object.Equals(value, this.ionoSamplingRateMsec))
				{
					this.ionoSamplingRateMsec = value;
					this.RaisePropertyChangedEvent("IonoSamplingRateMsec");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the DegreeOfDevHourAngle</para>
		/// </summary>
		/// <value>The DegreeOfDevHourAngle</value>
		/// <created>11/06/2015</created>
		public int DegreeOfDevHourAngle
		{
			get
			{
				return this.degreeOfDevHourAngle;
			}
			set
			{
				if (!object.Equals(value, this.degreeOfDevHourAngle))
				{
					this.degreeOfDevHourAngle = value;
					this.RaisePropertyChangedEvent("DegreeOfDevHourAngle");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the DegreeOfDevLat</para>
		/// </summary>
		/// <value>The DegreeOfDevLat</value>
		/// <created>11/06/2015</created>
		public int DegreeOfDevLat
		{
			get
			{
				return this.degreeOfDevLat;
			}
			set
			{
				if (!object.Equals(value, this.degreeOfDevLat))
				{
					this.degreeOfDevLat = value;
					this.RaisePropertyChangedEvent("DegreeOfDevLat");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the DegreeOfDevMixedCoeff</para>
		/// </summary>
		/// <value>The DegreeOfDevMixedCoeff</value>
		/// <created>11/06/2015</created>
		public int DegreeOfDevMixedCoeff
		{
			get
			{
				return this.degreeOfDevMixedCoeff;
			}
			set
			{
				if (!object.Equals(value, this.degreeOfDevMixedCoeff))
				{
					this.degreeOfDevMixedCoeff = value;
					this.RaisePropertyChangedEvent("DegreeOfDevMixedCoeff");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the HeightOfSingleLayer</para>
		/// </summary>
		/// <value>The HeightOfSingleLayer</value>
		/// <created>11/06/2015</created>
		public double HeightOfSingleLayer
		{
			get
			{
				return this.heightOfSingleLayer;
			}
			set
			{
				if (!object.Equals(value, this.heightOfSingleLayer))
				{
					this.heightOfSingleLayer = value;
					this.RaisePropertyChangedEvent("HeightOfSingleLayer");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the ValidityTimeOfIonoModel</para>
		/// </summary>
		/// <value>The ValidityTimeOfIonoModel</value>
		/// <created>11/06/2015</created>
		public TimeSpan ValidityTimeOfIonoModel
		{
			get
			{
				return this.validityTimeOfIonoModel;
			}
			set
			{
				if (!object.Equals(value, this.validityTimeOfIonoModel))
				{
					this.validityTimeOfIonoModel = value;
					this.RaisePropertyChangedEvent("ValidityTimeOfIonoModel");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the PercentageOfValidityExpands</para>
		/// </summary>
		/// <value>The PercentageOfValidityExpands</value>
		/// <created>11/06/2015</created>
		public double PercentageOfValidityExpands
		{
			get
			{
				return this.percentageOfValidityExpands;
			}
			set
			{
				if (!object.Equals(value, this.percentageOfValidityExpands))
				{
					this.percentageOfValidityExpands = value;
					this.RaisePropertyChangedEvent("PercentageOfValidityExpands");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the MinPercentageToAcceptAmbiguity</para>
		/// </summary>
		/// <value>The MinPercentageToAcceptAmbiguity</value>
		/// <created>11/06/2015</created>
		public double MinPercentageToAcceptAmbiguity
		{
			get
			{
				return this.minPercentageToAcceptAmbiguity;
			}
			set
			{
				if (!object.Equals(value, this.minPercentageToAcceptAmbiguity))
				{
					this.minPercentageToAcceptAmbiguity = value;
					this.RaisePropertyChangedEvent("MinPercentageToAcceptAmbiguity");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the MinDurationForSingleFrequencyFix</para>
		/// </summary>
		/// <value>The MinDurationForSingleFrequencyFix</value>
		/// <created>11/06/2015</created>
		public TimeSpan MinDurationForSingleFrequencyFix
		{
			get
			{
				return this.minDurationForSingleFrequencyFix;
			}
			set
			{
				if (!object.Equals(value, this.minDurationForSingleFrequencyFix))
				{
					this.minDurationForSingleFrequencyFix = value;
					this.RaisePropertyChangedEvent("MinDurationForSingleFrequencyFix");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the MinTimeForFloatPreProcessingRun</para>
		/// </summary>
		/// <value>The MinTimeForFloatPreProcessingRun</value>
		/// <created>11/06/2015</created>
		public TimeSpan MinTimeForFloatPreProcessingRun
		{
			get
			{
				return this.minTimeForFloatPreProcessingRun;
			}
			set
			{
				if (!object.Equals(value, this.minTimeForFloatPreProcessingRun))
				{
					this.minTimeForFloatPreProcessingRun = value;
					this.RaisePropertyChangedEvent("MinTimeForFloatPreProcessingRun");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the MinPercentageOfIndependentAmbiguitySet</para>
		/// </summary>
		/// <value>The MinPercentageOfIndependentAmbiguitySet</value>
		/// <created>11/06/2015</created>
		public double MinPercentageOfIndependentAmbiguitySet
		{
			get
			{
				return this.minPercentageOfIndependentAmbiguitySet;
			}
			set
			{
				if (!object.Equals(value, this.minPercentageOfIndependentAmbiguitySet))
				{
					this.minPercentageOfIndependentAmbiguitySet = value;
					this.RaisePropertyChangedEvent("MinPercentageOfIndependentAmbiguitySet");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the IncreaseAmbiguityReliability</para>
		/// </summary>
		/// <value>The IncreaseAmbiguityReliability</value>
		/// <created>11/06/2015</created>
		public bool IncreaseAmbiguityReliability
		{
			get
			{
				return this.increaseAmbiguityReliability;
			}
			set
			{
				if (!object.Equals(value, this.increaseAmbiguityReliability))
				{
					this.increaseAmbiguityReliability = value;
					this.RaisePropertyChangedEvent("IncreaseAmbiguityReliability");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the MinDistanceForIonoFree</para>
		/// </summary>
		/// <value>The MinDistanceForIonoFree</value>
		/// <created>11/06/2015</created>
		public double MinDistanceForIonoFree
		{
			get
			{
				return this.minDistanceForIonoFree;
			}
			set
			{
				if (!object.Equals(value, this.minDistanceForIonoFree))
				{
					this.minDistanceForIonoFree = value;
					this.RaisePropertyChangedEvent("MinDistanceForIonoFree");
				}
			}
		}
		/// <summary>
		/// <para>Gets the CycleSlipDetectionViewModel</para>
		/// </summary>
		/// <value>The CycleSlipDetectionViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel CycleSlipDetectionViewModel
		{
			get
			{
				return this.cycleSlipDetectionViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the CycleSlipDetection</para>
		/// </summary>
		/// <value>The CycleSlipDetection</value>
		/// <created>11/06/2015</created>
		public CycleSlipDetection CycleSlipDetection
		{
			get
			{
				return this.cycleSlipDetection;
			}
			set
			{
				this.cycleSlipDetection = value;
				RaisePropertyChangedEvent("CycleSlipDetection");
				if (cycleSlipDetectionViewModel.IsValueCreated)
				cycleSlipDetectionViewModel.Value.Value = this.cycleSlipDetection;
			}
		}
		/// <summary>
		/// <para>Updates the cycle slip detection described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateCycleSlipDetection(object sender, PropertyChangedEventArgs e)
		{
			this.cycleSlipDetection = (global::Alrinor.Sprout.Dom.Gnss.CycleSlipDetection)(object)this.cycleSlipDetectionViewModel.Value.Value;
			this.RaisePropertyChangedEvent("CycleSlipDetection");
		}
		/// <summary>
		/// <para>Creates the cycle slip detection view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateCycleSlipDetectionViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.CycleSlipDetection), this.cycleSlipDetection);
			result.PropertyChanged += this.UpdateCycleSlipDetection;
			return result;
		}
		/// <summary>
		/// <para>Gets the DOPLimitViewModel</para>
		/// </summary>
		/// <value>The DOPLimitViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel DOPLimitViewModel
		{
			get
			{
				return this.dOPLimitViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the DOPLimit</para>
		/// </summary>
		/// <value>The DOPLimit</value>
		/// <created>11/06/2015</created>
		public DOPKind DOPLimit
		{
			get
			{
				return this.dOPLimit;
			}
			set
			{
				this.dOPLimit = value;
				RaisePropertyChangedEvent("DOPLimit");
				if (dOPLimitViewModel.IsValueCreated)
				dOPLimitViewModel.Value.Value = this.dOPLimit;
			}
		}
		/// <summary>
		/// <para>Updates the dOPL imit described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateDOPLimit(object sender, PropertyChangedEventArgs e)
		{
			this.dOPLimit = (global::Alrinor.Sprout.Dom.Gnss.DOPKind)(object)this.dOPLimitViewModel.Value.Value;
			this.RaisePropertyChangedEvent("DOPLimit");
		}
		/// <summary>
		/// <para>Creates the dOPL imit view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateDOPLimitViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.DOPKind), this.dOPLimit);
			result.PropertyChanged += this.UpdateDOPLimit;
			return result;
		}
		/// <summary>
		/// <para>Gets or sets the DOPLimitStatic</para>
		/// </summary>
		/// <value>The DOPLimitStatic</value>
		/// <created>11/06/2015</created>
		public double DOPLimitStatic
		{
			get
			{
				return this.dOPLimitStatic;
			}
			set
			{
				if (!object.Equals(value, this.dOPLimitStatic))
				{
					this.dOPLimitStatic = value;
					this.RaisePropertyChangedEvent("DOPLimitStatic");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the DOPLimitKinematic</para>
		/// </summary>
		/// <value>The DOPLimitKinematic</value>
		/// <created>11/06/2015</created>
		public double DOPLimitKinematic
		{
			get
			{
				return this.dOPLimitKinematic;
			}
			set
			{
				if (!object.Equals(value, this.dOPLimitKinematic))
				{
					this.dOPLimitKinematic = value;
					this.RaisePropertyChangedEvent("DOPLimitKinematic");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the MinTimeForCommonData</para>
		/// </summary>
		/// <value>The MinTimeForCommonData</value>
		/// <created>11/06/2015</created>
		public TimeSpan MinTimeForCommonData
		{
			get
			{
				return this.minTimeForCommonData;
			}
			set
			{
				if (!object.Equals(value, this.minTimeForCommonData))
				{
					this.minTimeForCommonData = value;
					this.RaisePropertyChangedEvent("MinTimeForCommonData");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the MaxBaselineLength</para>
		/// </summary>
		/// <value>The MaxBaselineLength</value>
		/// <created>11/06/2015</created>
		public double MaxBaselineLength
		{
			get
			{
				return this.maxBaselineLength;
			}
			set
			{
				if (!object.Equals(value, this.maxBaselineLength))
				{
					this.maxBaselineLength = value;
					this.RaisePropertyChangedEvent("MaxBaselineLength");
				}
			}
		}
		/// <summary>
		/// <para>Gets the AutoProcessingModeViewModel</para>
		/// </summary>
		/// <value>The AutoProcessingModeViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel AutoProcessingModeViewModel
		{
			get
			{
				return this.autoProcessingModeViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the AutoProcessingMode</para>
		/// </summary>
		/// <value>The AutoProcessingMode</value>
		/// <created>11/06/2015</created>
		public AutoProcessingMode AutoProcessingMode
		{
			get
			{
				return this.autoProcessingMode;
			}
			set
			{
				this.autoProcessingMode = value;
				RaisePropertyChangedEvent("AutoProcessingMode");
				if (autoProcessingModeViewModel.IsValueCreated)
				autoProcessingModeViewModel.Value.Value = this.autoProcessingMode;
			}
		}
		/// <summary>
		/// <para>Updates the auto processing mode described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateAutoProcessingMode(object sender, PropertyChangedEventArgs e)
		{
			this.autoProcessingMode = (global::Alrinor.Sprout.Dom.Gnss.AutoProcessingMode)(object)this.autoProcessingModeViewModel.Value.Value;
			this.RaisePropertyChangedEvent("AutoProcessingMode");
		}
		/// <summary>
		/// <para>Creates the auto processing mode view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateAutoProcessingModeViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.AutoProcessingMode), this.autoProcessingMode);
			result.PropertyChanged += this.UpdateAutoProcessingMode;
			return result;
		}
		/// <summary>
		/// <para>Gets the CoordinateSeedingStrategyViewModel</para>
		/// </summary>
		/// <value>The CoordinateSeedingStrategyViewModel</value>
		/// <created>11/06/2015</created>
		public EnumViewModel CoordinateSeedingStrategyViewModel
		{
			get
			{
				return this.coordinateSeedingStrategyViewModel.Value;
			}
		}
		/// <summary>
		/// <para>Gets or sets the CoordinateSeedingStrategy</para>
		/// </summary>
		/// <value>The CoordinateSeedingStrategy</value>
		/// <created>11/06/2015</created>
		public CoordinateSeedingStrategy CoordinateSeedingStrategy
		{
			get
			{
				return this.coordinateSeedingStrategy;
			}
			set
			{
				this.coordinateSeedingStrategy = value;
				RaisePropertyChangedEvent("CoordinateSeedingStrategy");
				if (coordinateSeedingStrategyViewModel.IsValueCreated)
				coordinateSeedingStrategyViewModel.Value.Value = this.coordinateSeedingStrategy;
			}
		}
		/// <summary>
		/// <para>Updates the coordinate seeding strategy described by sender and e</para>
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The e</param>
		/// <created>11/06/2015</created>
		private void UpdateCoordinateSeedingStrategy(object sender, PropertyChangedEventArgs e)
		{
			this.coordinateSeedingStrategy = (global::Alrinor.Sprout.Dom.Gnss.CoordinateSeedingStrategy)this.coordinateSeedingStrategyViewModel.Value.Value;
			this.RaisePropertyChangedEvent("CoordinateSeedingStrategy");
		}
		/// <summary>
		/// <para>Creates the coordinate seeding strategy view model</para>
		/// </summary>
		/// <returns>The enum view model</returns>
		/// <created>11/06/2015</created>
		private EnumViewModel CreateCoordinateSeedingStrategyViewModel()
		{
			var result = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.CoordinateSeedingStrategy), this.coordinateSeedingStrategy);
			result.PropertyChanged += this.UpdateCoordinateSeedingStrategy;
			return result;
		}
		/// <summary>
		/// <para>Gets or sets the UseSession</para>
		/// </summary>
		/// <value>The UseSession</value>
		/// <created>11/06/2015</created>
		public bool UseSession
		{
			get
			{
				return this.useSession;
			}
			set
			{
				if (!object.Equals(value, this.useSession))
				{
					this.useSession = value;
					this.RaisePropertyChangedEvent("UseSession");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the UseFloatSolutionAsReference</para>
		/// </summary>
		/// <value>The UseFloatSolutionAsReference</value>
		/// <created>11/06/2015</created>
		public bool UseFloatSolutionAsReference
		{
			get
			{
				return this.useFloatSolutionAsReference;
			}
			set
			{
				if (!object.Equals(value, this.useFloatSolutionAsReference))
				{
					this.useFloatSolutionAsReference = value;
					this.RaisePropertyChangedEvent("UseFloatSolutionAsReference");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the RecomputeAlreadyComputedBaselines</para>
		/// </summary>
		/// <value>The RecomputeAlreadyComputedBaselines</value>
		/// <created>11/06/2015</created>
		public bool RecomputeAlreadyComputedBaselines
		{
			get
			{
				return this.recomputeAlreadyComputedBaselines;
			}
			set
			{
				if (!object.Equals(value, this.recomputeAlreadyComputedBaselines))
				{
					this.recomputeAlreadyComputedBaselines = value;
					this.RaisePropertyChangedEvent("RecomputeAlreadyComputedBaselines");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the ComputeBaselinesBetweenControlPoints</para>
		/// </summary>
		/// <value>The ComputeBaselinesBetweenControlPoints</value>
		/// <created>11/06/2015</created>
		public bool ComputeBaselinesBetweenControlPoints
		{
			get
			{
				return this.computeBaselinesBetweenControlPoints;
			}
			set
			{
				if (!object.Equals(value, this.computeBaselinesBetweenControlPoints))
				{
					this.computeBaselinesBetweenControlPoints = value;
					this.RaisePropertyChangedEvent("ComputeBaselinesBetweenControlPoints");
				}
			}
		}
		/// <summary>
		/// <para>Gets the DisabledSatellites</para>
		/// </summary>
		/// <value>The DisabledSatellites</value>
		/// <created>11/06/2015</created>
		public ISet<GNSSSatelliteId> DisabledSatellites
		{
			get
			{
				return this.disabledSatellites;
			}
		}
		/// <summary>
		/// <para>Gets or sets the ResultFlags</para>
		/// </summary>
		/// <value>The ResultFlags</value>
		/// <created>11/06/2015</created>
		public GNSSKernelResultsFlags ResultFlags
		{
			get
			{
				return this.resultFlags;
			}
			set
			{
				if (!object.Equals(value, this.resultFlags))
				{
					this.resultFlags = value;
					this.RaisePropertyChangedEvent("ResultFlags");
				}
			}
		}
		/// <summary>
		/// <para>Gets or sets the PZ90</para>
		/// </summary>
		/// <value>The PZ90</value>
		/// <created>11/06/2015</created>
		public IHelmert3D PZ90
		{
			get
			{
				return this.pZ90;
			}
			set
			{
				if (value != this.pZ90)
				{
					this.pZ90 = value;
					this.RaisePropertyChangedEvent("PZ90");
				}
			}
		}
		/// <summary>
		/// <para>The equals</para>
		/// </summary>
		/// <param name="other">The other</param>
		/// <returns>The bool</returns>
		/// <created>11/06/2015</created>
		public bool Equals(IGNSSProcessingParameters other)
		{
			return GNSSProcessingParametersMetadata.AreEqual(this, other);
		}
	}
}
