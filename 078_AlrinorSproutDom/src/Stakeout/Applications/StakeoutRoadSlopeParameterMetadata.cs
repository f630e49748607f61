using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class StakeoutRoadSlopeParameterMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IStakeoutRoadSlopeParameter> EqualsBuilder;

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}

		public override Type DomType
		{
			get
			{
				return typeof(StakeoutRoadSlopeParameter);
			}
		}

		public override Type InterfaceType
		{
			get
			{
				return typeof(IStakeoutRoadSlopeParameter);
			}
		}

		static StakeoutRoadSlopeParameterMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

			EqualsBuilder = new EqualsBuilder<IStakeoutRoadSlopeParameter>().Include((IStakeoutRoadSlopeParameter p) => p.HingeName).Include((IStakeoutRoadSlopeParameter p) => p.SecondLineName).Compile();
		}

		public static bool AreEqual(IStakeoutRoadSlopeParameter a, IStakeoutRoadSlopeParameter b)
		{
			if (EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return StakeoutRoadParameterMetadata.AreEqual(a, b);
			}

			return false;
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IStakeoutRoadSlopeParameter, b as IStakeoutRoadSlopeParameter);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(StakeoutRoadParameterMetadata)))
			{
				{ "HingeName", new PropertyMetadata<IStakeoutRoadSlopeParameter, string>("HingeName", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ "SecondLineName", new PropertyMetadata<IStakeoutRoadSlopeParameter, string>("SecondLineName", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
			};
		}
	}
}
