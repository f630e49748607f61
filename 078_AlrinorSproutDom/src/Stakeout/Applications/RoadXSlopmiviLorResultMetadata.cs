using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class RoadXSlopmiviLorResultMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IRoadXSlopmiviLorResult> EqualsBuilder;

		static RoadXSlopmiviLorResultMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IRoadXSlopmiviLorResult>().Compile();
		}

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType => typeof(RoadXSlopmiviLorResult);

		public override Type InterfaceType => typeof(IRoadXSlopmiviLorResult);

		public static bool AreEqual(IRoadXSlopmiviLorResult a, IRoadXSlopmiviLorResult b)
		{
			if (EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return RoadSurveyResultMetadata.AreEqual(a, b);
			}
			return false;
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IRoadXSlopmiviLorResult, b as IRoadXSlopmiviLorResult);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IRoadSurveyResult)))
			{
				{
					"Kilometer",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("Kilometer", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"Crosswise",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("Crosswise", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"CrosswiseToleranceNegative",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("CrosswiseToleranceNegative", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"CrosswiseToleranceNegativeDelta",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("CrosswiseToleranceNegativeDelta", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"CrosswiseTolerancePositive",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("CrosswiseTolerancePositive", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"CrosswiseTolerancePositiveDelta",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("CrosswiseTolerancePositiveDelta", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"HeightTolerance",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("HeightTolerance", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"HeightToleranceNegativeDelta",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("HeightToleranceNegativeDelta", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"HeightTolerancePositiveDelta",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("HeightTolerancePositiveDelta", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"SlopeDesired",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("SlopeDesired", new Percentage(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"SlopeToleranceNegative",
					new PropertyMetadata<IRoadXSlopmiviLorResult, double>("SlopeToleranceNegative", new Distance(), (CheckedConstraints<double>)CheckedConstraints<double>.Empty, (EnforcedConstraints<double>)EnforcedConstraints<double>.Empty)
				},
				{
					"ProfileName",
					new PropertyMetadata<IRoadXSlopmiviLorResult, string>("ProfileName", (MeasureBase)null, (CheckedConstraints<string>)CheckedConstraints<string>.Empty, (EnforcedConstraints<string>)EnforcedConstraints<string>.Empty)
				},
				{
					"CrossSectionName",
					new PropertyMetadata<IRoadXSlopmiviLorResult, string>("CrossSectionName", (MeasureBase)null, (CheckedConstraints<string>)CheckedConstraints<string>.Empty, (EnforcedConstraints<string>)EnforcedConstraints<string>.Empty)
				}
			};
		}

		public RoadXSlopmiviLorResultMetadata()
		{
		}
	}
}
