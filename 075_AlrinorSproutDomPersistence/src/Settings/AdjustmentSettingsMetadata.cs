using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed partial class AdjustmentSettingsMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IAdjustmentSettings> EqualsBuilder;

		static AdjustmentSettingsMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IAdjustmentSettings>()
					.Include(x => x.AbsoluteErrorEllipseVisualisationScaleFactor)
					.Include(x => x.RelativeErrorEllipseVisualisationScaleFactor)
					.Include(x => x.ReliabilityBoxVisualisationScaleFactor)
					.Include(x => x.VisualisationThreshold)
					.Include(x => x.AbsoluteStandardDeviationDirection)
					.Include(x => x.AbsoluteStandardDeviationDistance)
					.Include(x => x.AbsoluteStandardDeviationGNSSBaseline)
					.Include(x => x.AbsoluteStandardDeviationLevelledHeightDifference)
					.Include(x => x.AbsoluteStandardDeviationZenithAngle)
					.Include(x => x.AposterioriUsage)
					.Include(x => x.AprioriGNSS)
					.Include(x => x.DimensionKind)
					.Include(x => x.GNSSCentringAndHeightErrorUsage)
					.Include(x => x.GNSSStandardDeviationUsage)
					.Include(x => x.GNSSReferenceCentringError)
					.Include(x => x.GNSSReferenceHeightError)
					.Include(x => x.GNSSRoverCentringError)
					.Include(x => x.GNSSRoverHeightError)
					.Include(x => x.IterationCriteria)
					.Include(x => x.KnownStationStochasticsKind)
					.Include(x => x.LevelOfSignificance)
					.Include(x => x.LevelOfConfidence1D)
					.Include(x => x.LevelOfConfidence2D)
					.Include(x => x.MaxIterationCount)
					.Include(x => x.PowerOfTest)
					.Include(x => x.RefractionCoefficientCorrection)
					.Include(x => x.RefractionCoefficientCorrectionUsage)
					.Include(x => x.RelativeStandardDeviationDistance)
					.Include(x => x.RelativeStandardDeviationLevelledHeightDifference)
					.Include(x => x.StandardDeviationLevelMeasurement)
					.Include(x => x.RelativeStandardDeviationGNSSBaseline)
					.Include(x => x.LocalEllipsoidName)
					.Include(x => x.SemiMajorAxis)
					.Include(x => x.Flattening)
					.Include(x => x.GeodeticDatum)
					.Include(x => x.CoordinateSystem)
					.Include(x => x.HeightKind)
					.Include(x => x.RotationX)
					.Include(x => x.RotationXUsage)
					.Include(x => x.RotationY)
					.Include(x => x.RotationYUsage)
					.Include(x => x.RotationZ)
					.Include(x => x.RotationZUsage)
					.Include(x => x.ScaleFactor)
					.Include(x => x.ScaleFactorCorrection)
					.Include(x => x.ScaleFactorCorrectionUsage)
					.Include(x => x.ScaleFactorUsage)
					.Include(x => x.ShiftX)
					.Include(x => x.ShiftXUsage)
					.Include(x => x.ShiftY)
					.Include(x => x.ShiftYUsage)
					.Include(x => x.ShiftZ)
					.Include(x => x.ShiftZUsage)
					.Include(x => x.StoreResultsImmediately)
					.Include(x => x.TPSCentringAndHeightErrorUsage)
					.Include(x => x.TPSInstrumentSetupCentringError)
					.Include(x => x.TPSInstrumentSetupHeightError)
					.Include(x => x.TPSStandardDeviationUsage)
					.Include(x => x.TPSTargetCentringError)
					.Include(x => x.TPSTargetHeightError)
					.Include(x => x.UseTPSReducedMeasurement)
					.Include(x => x.LevelStandardDeviationUsage)
					.Compile();
		}

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof(AdjustmentSettings); }
		}

		public override Type InterfaceType
		{
			get { return typeof(IAdjustmentSettings); }
		}

		public static bool AreEqual(IAdjustmentSettings a, IAdjustmentSettings b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IAdjustmentSettings, b as IAdjustmentSettings);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var properties = new Dictionary<string, IPropertyMetadata>();
			properties.Add("AbsoluteErrorEllipseVisualisationScaleFactor", new PropertyMetadata<IAdjustmentSettings, double>("AbsoluteErrorEllipseVisualisationScaleFactor", null, CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new IsGreaterEqualConstraint<double>(1), new IsLessEqualConstraint<double>(1000000)), false));
			properties.Add("RelativeErrorEllipseVisualisationScaleFactor", new PropertyMetadata<IAdjustmentSettings, double>("RelativeErrorEllipseVisualisationScaleFactor", null, CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new IsGreaterEqualConstraint<double>(1), new IsLessEqualConstraint<double>(1000000)), false));
			properties.Add("ReliabilityBoxVisualisationScaleFactor", new PropertyMetadata<IAdjustmentSettings, double>("ReliabilityBoxVisualisationScaleFactor", null, CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new IsGreaterEqualConstraint<double>(1), new IsLessEqualConstraint<double>(1000000)), false));
			properties.Add("VisualisationThreshold", new PropertyMetadata<IAdjustmentSettings, double>("VisualisationThreshold", null, CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new IsGreaterEqualConstraint<double>(0.0000000001), new IsLessEqualConstraint<double>(1)), false));
			properties.Add("AbsoluteStandardDeviationDirection", new PropertyMetadata<IAdjustmentSettings, double>("AbsoluteStandardDeviationDirection", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("AbsoluteStandardDeviationDistance", new PropertyMetadata<IAdjustmentSettings, double>("AbsoluteStandardDeviationDistance", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("AbsoluteStandardDeviationGNSSBaseline", new PropertyMetadata<IAdjustmentSettings, double>("AbsoluteStandardDeviationGNSSBaseline", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("AbsoluteStandardDeviationLevelledHeightDifference", new PropertyMetadata<IAdjustmentSettings, double>("AbsoluteStandardDeviationLevelledHeightDifference", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("AbsoluteStandardDeviationZenithAngle", new PropertyMetadata<IAdjustmentSettings, double>("AbsoluteStandardDeviationZenithAngle", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("AposterioriUsage", new PropertyMetadata<IAdjustmentSettings, AposterioriUsage>("AposterioriUsage", null, CheckedConstraints<AposterioriUsage>.Empty, EnforcedConstraints<AposterioriUsage>.Empty, false));
			properties.Add("AprioriGNSS", new PropertyMetadata<IAdjustmentSettings, double>("AprioriGNSS", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("DimensionKind", new PropertyMetadata<IAdjustmentSettings, DimensionKind>("DimensionKind", null, CheckedConstraints<DimensionKind>.Empty, EnforcedConstraints<DimensionKind>.Empty, false));
			properties.Add("GNSSCentringAndHeightErrorUsage", new PropertyMetadata<IAdjustmentSettings, CentringAndHeightErrorUsage>("GNSSCentringAndHeightErrorUsage", null, CheckedConstraints<CentringAndHeightErrorUsage>.Empty, EnforcedConstraints<CentringAndHeightErrorUsage>.Empty, false));
			properties.Add("GNSSStandardDeviationUsage", new PropertyMetadata<IAdjustmentSettings, StandardDeviationUsage>("GNSSStandardDeviationUsage", null, CheckedConstraints<StandardDeviationUsage>.Empty, EnforcedConstraints<StandardDeviationUsage>.Empty, false));
			properties.Add("GNSSReferenceCentringError", new PropertyMetadata<IAdjustmentSettings, double>("GNSSReferenceCentringError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("GNSSReferenceHeightError", new PropertyMetadata<IAdjustmentSettings, double>("GNSSReferenceHeightError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("GNSSRoverCentringError", new PropertyMetadata<IAdjustmentSettings, double>("GNSSRoverCentringError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("GNSSRoverHeightError", new PropertyMetadata<IAdjustmentSettings, double>("GNSSRoverHeightError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("IterationCriteria", new PropertyMetadata<IAdjustmentSettings, double>("IterationCriteria", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("KnownStationStochasticsKind", new PropertyMetadata<IAdjustmentSettings, KnownStationStochasticsKind>("KnownStationStochasticsKind", null, CheckedConstraints<KnownStationStochasticsKind>.Empty, EnforcedConstraints<KnownStationStochasticsKind>.Empty, false));
			properties.Add("LevelOfSignificance", new PropertyMetadata<IAdjustmentSettings, LevelOfSignificance>("LevelOfSignificance", null, CheckedConstraints<LevelOfSignificance>.Empty, EnforcedConstraints<LevelOfSignificance>.Empty, false));
			properties.Add("LevelOfConfidence1D", new PropertyMetadata<IAdjustmentSettings, LevelOfConfidence1D>("LevelOfConfidence1D", null, CheckedConstraints<LevelOfConfidence1D>.Empty, EnforcedConstraints<LevelOfConfidence1D>.Empty, false));
			properties.Add("LevelOfConfidence2D", new PropertyMetadata<IAdjustmentSettings, LevelOfConfidence2D>("LevelOfConfidence2D", null, CheckedConstraints<LevelOfConfidence2D>.Empty, EnforcedConstraints<LevelOfConfidence2D>.Empty, false));
			properties.Add("MaxIterationCount", new PropertyMetadata<IAdjustmentSettings, int>("MaxIterationCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
			properties.Add("PowerOfTest", new PropertyMetadata<IAdjustmentSettings, PowerOfTest>("PowerOfTest", null, CheckedConstraints<PowerOfTest>.Empty, EnforcedConstraints<PowerOfTest>.Empty, false));
			properties.Add("RefractionCoefficientCorrection", new PropertyMetadata<IAdjustmentSettings, double>("RefractionCoefficientCorrection", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("RefractionCoefficientCorrectionUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("RefractionCoefficientCorrectionUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("RelativeStandardDeviationDistance", new PropertyMetadata<IAdjustmentSettings, double>("RelativeStandardDeviationDistance", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("RelativeStandardDeviationLevelledHeightDifference", new PropertyMetadata<IAdjustmentSettings, double>("RelativeStandardDeviationLevelledHeightDifference", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("StandardDeviationLevelMeasurement", new PropertyMetadata<IAdjustmentSettings, double>("StandardDeviationLevelMeasurement", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("RelativeStandardDeviationGNSSBaseline", new PropertyMetadata<IAdjustmentSettings, double>("RelativeStandardDeviationGNSSBaseline", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("LocalEllipsoidName", new PropertyMetadata<IAdjustmentSettings, string>("LocalEllipsoidName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
			properties.Add("SemiMajorAxis", new PropertyMetadata<IAdjustmentSettings, double>("SemiMajorAxis", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("Flattening", new PropertyMetadata<IAdjustmentSettings, double>("Flattening", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("GeodeticDatum", new PropertyMetadata<IAdjustmentSettings, GeodeticDatumKind>("GeodeticDatum", null, CheckedConstraints<GeodeticDatumKind>.Empty, EnforcedConstraints<GeodeticDatumKind>.Empty, false));
			properties.Add("CoordinateSystem", new PropertyMetadata<IAdjustmentSettings, CoordinateSystemKind>("CoordinateSystem", null, CheckedConstraints<CoordinateSystemKind>.Empty, EnforcedConstraints<CoordinateSystemKind>.Empty, false));
			properties.Add("HeightKind", new PropertyMetadata<IAdjustmentSettings, HeightKind>("HeightKind", null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false));
			properties.Add("RotationX", new PropertyMetadata<IAdjustmentSettings, double>("RotationX", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("RotationXUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("RotationXUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("RotationY", new PropertyMetadata<IAdjustmentSettings, double>("RotationY", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("RotationYUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("RotationYUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("RotationZ", new PropertyMetadata<IAdjustmentSettings, double>("RotationZ", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("RotationZUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("RotationZUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("ScaleFactor", new PropertyMetadata<IAdjustmentSettings, double>("ScaleFactor", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("ScaleFactorCorrection", new PropertyMetadata<IAdjustmentSettings, double>("ScaleFactorCorrection", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("ScaleFactorCorrectionUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("ScaleFactorCorrectionUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("ScaleFactorUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("ScaleFactorUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("ShiftX", new PropertyMetadata<IAdjustmentSettings, double>("ShiftX", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("ShiftXUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("ShiftXUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("ShiftY", new PropertyMetadata<IAdjustmentSettings, double>("ShiftY", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("ShiftYUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("ShiftYUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("ShiftZ", new PropertyMetadata<IAdjustmentSettings, double>("ShiftZ", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("ShiftZUsage", new PropertyMetadata<IAdjustmentSettings, ParameterUsage>("ShiftZUsage", null, CheckedConstraints<ParameterUsage>.Empty, EnforcedConstraints<ParameterUsage>.Empty, false));
			properties.Add("StoreResultsImmediately", new PropertyMetadata<IAdjustmentSettings, bool>("StoreResultsImmediately", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
			properties.Add("TPSCentringAndHeightErrorUsage", new PropertyMetadata<IAdjustmentSettings, CentringAndHeightErrorUsage>("TPSCentringAndHeightErrorUsage", null, CheckedConstraints<CentringAndHeightErrorUsage>.Empty, EnforcedConstraints<CentringAndHeightErrorUsage>.Empty, false));
			properties.Add("TPSInstrumentSetupCentringError", new PropertyMetadata<IAdjustmentSettings, double>("TPSInstrumentSetupCentringError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("TPSInstrumentSetupHeightError", new PropertyMetadata<IAdjustmentSettings, double>("TPSInstrumentSetupHeightError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("TPSStandardDeviationUsage", new PropertyMetadata<IAdjustmentSettings, StandardDeviationUsage>("TPSStandardDeviationUsage", null, CheckedConstraints<StandardDeviationUsage>.Empty, EnforcedConstraints<StandardDeviationUsage>.Empty, false));
			properties.Add("TPSTargetCentringError", new PropertyMetadata<IAdjustmentSettings, double>("TPSTargetCentringError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("TPSTargetHeightError", new PropertyMetadata<IAdjustmentSettings, double>("TPSTargetHeightError", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
			properties.Add("UseTPSReducedMeasurement", new PropertyMetadata<IAdjustmentSettings, bool>("UseTPSReducedMeasurement", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
			properties.Add("LevelStandardDeviationUsage", new PropertyMetadata<IAdjustmentSettings, StandardDeviationUsage>("LevelStandardDeviationUsage", null, CheckedConstraints<StandardDeviationUsage>.Empty, EnforcedConstraints<StandardDeviationUsage>.Empty, false));
			return properties;
		}
	}
}
