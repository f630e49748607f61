using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Measures = Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSProcessingParametersMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IGNSSProcessingParameters> EqualsBuilder;

		static GNSSProcessingParametersMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IGNSSProcessingParameters>()
				.Include(item => item.AntennaCalibrationAgency)
				.Include(item => item.AntennaCalibrationCorrectionKind)
				.Include(item => item.SatelliteSystem)
				.Include(item => item.CutOffAngle)
				.Include(item => item.EphemerisKind)
				.Include(item => item.SolutionKind)
				.Include(item => item.PositionKind)
				.Include(item => item.UseXRTK)
				.Include(item => item.UseDopplerInPosition)
				.Include(item => item.FrequencyBand)
				.Include(item => item.FrequencyBandIonoFree)
				.Include(item => item.FixAmbiguitesUpTo)
				.Include(item => item.MinDurationForFloatSolution)
				.Include(item => item.IonosphericModel)
				.Include(item => item.TroposphericModel)
				.Include(item => item.ObservationSamplingRateMsec)
				.Include(item => item.OutputSamplingRateMsec)
				.Include(item => item.CalculateDopValues)
				.Include(item => item.CalculateAzimuthElevation)
				.Include(item => item.CalculateResiduals)
				.Include(item => item.CalculateStaticAsKinematic)
				.Include(item => item.PreciseInterpolation)
				.Include(item => item.DegreeOfPreciseApprox)
				.Include(item => item.DegreeOfPositionPolynom)
				.Include(item => item.DegreeOfBroadcastClockPolynom)
				.Include(item => item.DegreeOfPreciseClockPolynom)
				.Include(item => item.ValidityTimePositionPolynom)
				.Include(item => item.ValidityTimeBroadcastClockPolynom)
				.Include(item => item.ValidityTimePreciseClockPolynom)
				.Include(item => item.ComputedIonoModelMode)
				.Include(item => item.IonoSamplingRateMsec)
				.Include(item => item.DegreeOfDevHourAngle)
				.Include(item => item.DegreeOfDevLat)
				.Include(item => item.DegreeOfDevMixedCoeff)
				.Include(item => item.HeightOfSingleLayer)
				.Include(item => item.ValidityTimeOfIonoModel)
				.Include(item => item.PercentageOfValidityExpands)
				.Include(item => item.MinPercentageToAcceptAmbiguity)
				.Include(item => item.MinDurationForSingleFrequencyFix)
				.Include(item => item.MinTimeForFloatPreProcessingRun)
				.Include(item => item.MinPercentageOfIndependentAmbiguitySet)
				.Include(item => item.IncreaseAmbiguityReliability)
				.Include(item => item.MinDistanceForIonoFree)
				.Include(item => item.CycleSlipDetection)
				.Include(item => item.DOPLimit)
				.Include(item => item.DOPLimitStatic)
				.Include(item => item.DOPLimitKinematic)
				.Include(item => item.MinTimeForCommonData)
				.Include(item => item.MaxBaselineLength)
				.Include(item => item.AutoProcessingMode)
				.Include(item => item.CoordinateSeedingStrategy)
				.Include(item => item.UseSession)
				.Include(item => item.UseFloatSolutionAsReference)
				.Include(item => item.RecomputeAlreadyComputedBaselines)
				.Include(item => item.ComputeBaselinesBetweenControlPoints)
				.Compare((a, b) => ReferenceEquals(a.DisabledSatellites, b.DisabledSatellites) || (a.DisabledSatellites != null && b.DisabledSatellites != null && a.DisabledSatellites.SetEquals(b.DisabledSatellites)))
				.Include(item => item.ResultFlags)
				.Include(item => item.PZ90)
				.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(CreateProperties));
		}

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType => typeof(GNSSProcessingParameters);

		public override Type InterfaceType => typeof(IGNSSProcessingParameters);

		public static bool AreEqual(IGNSSProcessingParameters a, IGNSSProcessingParameters b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGNSSProcessingParameters, b as IGNSSProcessingParameters);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{
					"AntennaCalibrationAgency",
					new PropertyMetadata<IGNSSProcessingParameters, string>("AntennaCalibrationAgency", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
				},
				{
					"AntennaCalibrationCorrectionKind",
					new PropertyMetadata<IGNSSProcessingParameters, AntennaCorrectionKind>("AntennaCalibrationCorrectionKind", null, CheckedConstraints<AntennaCorrectionKind>.Empty, EnforcedConstraints<AntennaCorrectionKind>.Empty, false)
				},
				{
					"SatelliteSystem",
					new PropertyMetadata<IGNSSProcessingParameters, SatelliteSystem>("SatelliteSystem", null, CheckedConstraints<SatelliteSystem>.Empty, EnforcedConstraints<SatelliteSystem>.Empty, false)
				},
				{
					"CutOffAngle",
					new PropertyMetadata<IGNSSProcessingParameters, double>("CutOffAngle", new Measures.Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"EphemerisKind",
					new PropertyMetadata<IGNSSProcessingParameters, EphemerisKind>("EphemerisKind", null, CheckedConstraints<EphemerisKind>.Empty, EnforcedConstraints<EphemerisKind>.Empty, false)
				},
				{
					"SolutionKind",
					new PropertyMetadata<IGNSSProcessingParameters, SolutionKind>("SolutionKind", null, CheckedConstraints<SolutionKind>.Empty, EnforcedConstraints<SolutionKind>.Empty, false)
				},
				{
					"PositionKind",
					new PropertyMetadata<IGNSSProcessingParameters, PositionKind>("PositionKind", null, CheckedConstraints<PositionKind>.Empty, EnforcedConstraints<PositionKind>.Empty, false)
				},
				{
					"UseXRTK",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("UseXRTK", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"UseDopplerInPosition",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("UseDopplerInPosition", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"FrequencyBand",
					new PropertyMetadata<IGNSSProcessingParameters, FrequencyBand>("FrequencyBand", null, CheckedConstraints<FrequencyBand>.Empty, EnforcedConstraints<FrequencyBand>.Empty, false)
				},
				{
					"FrequencyBandIonoFree",
					new PropertyMetadata<IGNSSProcessingParameters, FrequencyBand>("FrequencyBandIonoFree", null, CheckedConstraints<FrequencyBand>.Empty, EnforcedConstraints<FrequencyBand>.Empty, false)
				},
				{
					"FixAmbiguitesUpTo",
					new PropertyMetadata<IGNSSProcessingParameters, double>("FixAmbiguitesUpTo", new Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"MinDurationForFloatSolution",
					new PropertyMetadata<IGNSSProcessingParameters, TimeSpan>("MinDurationForFloatSolution", new Measures.TimeSpan(Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"IonosphericModel",
					new PropertyMetadata<IGNSSProcessingParameters, IonosphericModel>("IonosphericModel", null, CheckedConstraints<IonosphericModel>.Empty, EnforcedConstraints<IonosphericModel>.Empty, false)
				},
				{
					"TroposphericModel",
					new PropertyMetadata<IGNSSProcessingParameters, TroposphericModel>("TroposphericModel", null, CheckedConstraints<TroposphericModel>.Empty, EnforcedConstraints<TroposphericModel>.Empty, false)
				},
				{
					"ObservationSamplingRateMsec",
					new PropertyMetadata<IGNSSProcessingParameters, int>("ObservationSamplingRateMsec", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"OutputSamplingRateMsec",
					new PropertyMetadata<IGNSSProcessingParameters, int>("OutputSamplingRateMsec", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"CalculateDopValues",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("CalculateDopValues", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"CalculateAzimuthElevation",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("CalculateAzimuthElevation", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"CalculateResiduals",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("CalculateResiduals", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"CalculateStaticAsKinematic",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("CalculateStaticAsKinematic", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"PreciseInterpolation",
					new PropertyMetadata<IGNSSProcessingParameters, InterpolationKind>("PreciseInterpolation", null, CheckedConstraints<InterpolationKind>.Empty, EnforcedConstraints<InterpolationKind>.Empty, false)
				},
				{
					"DegreeOfPreciseApprox",
					new PropertyMetadata<IGNSSProcessingParameters, int>("DegreeOfPreciseApprox", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"DegreeOfPositionPolynom",
					new PropertyMetadata<IGNSSProcessingParameters, int>("DegreeOfPositionPolynom", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"DegreeOfBroadcastClockPolynom",
					new PropertyMetadata<IGNSSProcessingParameters, int>("DegreeOfBroadcastClockPolynom", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"DegreeOfPreciseClockPolynom",
					new PropertyMetadata<IGNSSProcessingParameters, int>("DegreeOfPreciseClockPolynom", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"ValidityTimePositionPolynom",
					new PropertyMetadata<IGNSSProcessingParameters, TimeSpan>("ValidityTimePositionPolynom", new Measures.TimeSpan(Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"ValidityTimeBroadcastClockPolynom",
					new PropertyMetadata<IGNSSProcessingParameters, TimeSpan>("ValidityTimeBroadcastClockPolynom", new Measures.TimeSpan(Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"ValidityTimePreciseClockPolynom",
					new PropertyMetadata<IGNSSProcessingParameters, TimeSpan>("ValidityTimePreciseClockPolynom", new Measures.TimeSpan(Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"ComputedIonoModelMode",
					new PropertyMetadata<IGNSSProcessingParameters, ComputedIonoModelMode>("ComputedIonoModelMode", null, CheckedConstraints<ComputedIonoModelMode>.Empty, EnforcedConstraints<ComputedIonoModelMode>.Empty, false)
				},
				{
					"IonoSamplingRateMsec",
					new PropertyMetadata<IGNSSProcessingParameters, int>("IonoSamplingRateMsec", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"DegreeOfDevHourAngle",
					new PropertyMetadata<IGNSSProcessingParameters, int>("DegreeOfDevHourAngle", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"DegreeOfDevLat",
					new PropertyMetadata<IGNSSProcessingParameters, int>("DegreeOfDevLat", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"DegreeOfDevMixedCoeff",
					new PropertyMetadata<IGNSSProcessingParameters, int>("DegreeOfDevMixedCoeff", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"HeightOfSingleLayer",
					new PropertyMetadata<IGNSSProcessingParameters, double>("HeightOfSingleLayer", new Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"ValidityTimeOfIonoModel",
					new PropertyMetadata<IGNSSProcessingParameters, TimeSpan>("ValidityTimeOfIonoModel", new Measures.TimeSpan(Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"PercentageOfValidityExpands",
					new PropertyMetadata<IGNSSProcessingParameters, double>("PercentageOfValidityExpands", new Measures.Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"MinPercentageToAcceptAmbiguity",
					new PropertyMetadata<IGNSSProcessingParameters, double>("MinPercentageToAcceptAmbiguity", new Measures.Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"MinDurationForSingleFrequencyFix",
					new PropertyMetadata<IGNSSProcessingParameters, TimeSpan>("MinDurationForSingleFrequencyFix", new Measures.TimeSpan(Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"MinTimeForFloatPreProcessingRun",
					new PropertyMetadata<IGNSSProcessingParameters, TimeSpan>("MinTimeForFloatPreProcessingRun", new Measures.TimeSpan(Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"MinPercentageOfIndependentAmbiguitySet",
					new PropertyMetadata<IGNSSProcessingParameters, double>("MinPercentageOfIndependentAmbiguitySet", new Measures.Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"IncreaseAmbiguityReliability",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("IncreaseAmbiguityReliability", new Measures.Percentage(), CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"MinDistanceForIonoFree",
					new PropertyMetadata<IGNSSProcessingParameters, double>("MinDistanceForIonoFree", new Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"CycleSlipDetection",
					new PropertyMetadata<IGNSSProcessingParameters, CycleSlipDetection>("CycleSlipDetection", null, CheckedConstraints<CycleSlipDetection>.Empty, EnforcedConstraints<CycleSlipDetection>.Empty, false)
				},
				{
					"DOPLimit",
					new PropertyMetadata<IGNSSProcessingParameters, DOPKind>("DOPLimit", null, CheckedConstraints<DOPKind>.Empty, EnforcedConstraints<DOPKind>.Empty, false)
				},
				{
					"DOPLimitStatic",
					new PropertyMetadata<IGNSSProcessingParameters, double>("DOPLimitStatic", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"DOPLimitKinematic",
					new PropertyMetadata<IGNSSProcessingParameters, double>("DOPLimitKinematic", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"MinTimeForCommonData",
					new PropertyMetadata<IGNSSProcessingParameters, TimeSpan>("MinTimeForCommonData", new Measures.TimeSpan(Measures.TimeSpanFormat.sec), CheckedConstraints<TimeSpan>.Empty, EnforcedConstraints<TimeSpan>.Empty, false)
				},
				{
					"MaxBaselineLength",
					new PropertyMetadata<IGNSSProcessingParameters, double>("MaxBaselineLength", new Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
				},
				{
					"AutoProcessingMode",
					new PropertyMetadata<IGNSSProcessingParameters, AutoProcessingMode>("AutoProcessingMode", null, CheckedConstraints<AutoProcessingMode>.Empty, EnforcedConstraints<AutoProcessingMode>.Empty, false)
				},
				{
					"CoordinateSeedingStrategy",
					new PropertyMetadata<IGNSSProcessingParameters, CoordinateSeedingStrategy>("CoordinateSeedingStrategy", null, CheckedConstraints<CoordinateSeedingStrategy>.Empty, EnforcedConstraints<CoordinateSeedingStrategy>.Empty, false)
				},
				{
					"UseSession",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("UseSession", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"UseFloatSolutionAsReference",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("UseFloatSolutionAsReference", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"RecomputeAlreadyComputedBaselines",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("RecomputeAlreadyComputedBaselines", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"ComputeBaselinesBetweenControlPoints",
					new PropertyMetadata<IGNSSProcessingParameters, bool>("ComputeBaselinesBetweenControlPoints", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"DisabledSatellites",
					new PropertyMetadata<IGNSSProcessingParameters, ISet<GNSSSatelliteId>>("DisabledSatellites", null, CheckedConstraints<ISet<GNSSSatelliteId>>.Empty, EnforcedConstraints<ISet<GNSSSatelliteId>>.Empty, false)
				},
				{
					"ResultFlags",
					new PropertyMetadata<IGNSSProcessingParameters, GNSSKernelResultsFlags>("ResultFlags", null, CheckedConstraints<GNSSKernelResultsFlags>.Empty, EnforcedConstraints<GNSSKernelResultsFlags>.Empty, false)
				},
				{
					"PZ90",
					new PropertyMetadata<IGNSSProcessingParameters, IHelmert3D>("PZ90", null, CheckedConstraints<IHelmert3D>.Empty, EnforcedConstraints<IHelmert3D>.Empty, false)
				}
			};
		}

		public GNSSProcessingParametersMetadata()
		{
		}
	}
}
