using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

using Dom = Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class StakeoutRoadXSlopeParameterMetadata : MetadataObject
    {
        static StakeoutRoadXSlopeParameterMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IStakeoutRoadXSlopeParameter>()
				.Include(a => a.LeftStringlineName)
				.Include(a => a.RightStringlineName)
				.Compile();
        }
		
		public override IDictionary<string, IPropertyMetadata> Properties
        { get { return properties.Value; } }
		
		public override Type DomType
        { get { return typeof(StakeoutRoadXSlopeParameter); } }
		
		public override Type InterfaceType
        { get { return typeof(IStakeoutRoadXSlopeParameter); } }
		
		public static bool AreEqual(IStakeoutRoadXSlopeParameter a, IStakeoutRoadXSlopeParameter b)
        {
			return EqualsBuilder.AreInterfaceEqual(a, b)
				&& StakeoutRoadParameterMetadata.AreEqual(a, b);
		}
		
        public override bool AreInterfaceEqual(object a, object b)
		{ return AreEqual(a as IStakeoutRoadXSlopeParameter, b as IStakeoutRoadXSlopeParameter); }
		
		#region Fields
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties
            = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IStakeoutRoadParameter) }))
			{
				{ nameof(IStakeoutRoadXSlopeParameter.LeftStringlineName), new PropertyMetadata<IStakeoutRoadXSlopeParameter, string>(nameof(IStakeoutRoadXSlopeParameter.LeftStringlineName), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ nameof(IStakeoutRoadXSlopeParameter.RightStringlineName), new PropertyMetadata<IStakeoutRoadXSlopeParameter, string>(nameof(IStakeoutRoadXSlopeParameter.RightStringlineName), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
			};
		}
		
		private static EqualsBuilder<IStakeoutRoadXSlopeParameter> EqualsBuilder;
        #endregion
	}
}
