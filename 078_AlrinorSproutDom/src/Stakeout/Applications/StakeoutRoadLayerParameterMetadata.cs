using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    ///  Metadata for <see cref="StakeoutRoadLayerParameter"/> class.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class StakeoutRoadLayerParameterMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        static StakeoutRoadLayerParameterMetadata() 
        { 
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }


        /// <summary>
        /// Gets the type of the corresponding domain object.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(StakeoutRoadLayerParameter);
            }
        }

        /// <summary>
        /// Gets the type of the corresponding interface.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IStakeoutRoadLayerParameter);
            }
        }
        private static EqualsBuilder<IStakeoutRoadLayerParameter> EqualsBuilder =
            new EqualsBuilder<IStakeoutRoadLayerParameter>()
            .Include(obj => obj.LeftStringlineName)
            .Include(obj => obj.RightStringlineName)            
            .Compile();



        public static bool AreEqual(IStakeoutRoadLayerParameter a, IStakeoutRoadLayerParameter b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && StakeoutRoadParameterMetadata.AreEqual(a, b);
        }

         /// <summary>
        /// Method for comparing two interfaces that can be null. One of interfaces needs to be cast via "as" operator.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IStakeoutRoadLayerParameter, b as IStakeoutRoadLayerParameter);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IStakeoutRoadParameter))){



                { nameof(IStakeoutRoadLayerParameter.LeftStringlineName), new PropertyMetadata<IStakeoutRoadLayerParameter, string>(nameof(IStakeoutRoadLayerParameter.LeftStringlineName), (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(IStakeoutRoadLayerParameter.RightStringlineName), new PropertyMetadata<IStakeoutRoadLayerParameter, string>(nameof(IStakeoutRoadLayerParameter.RightStringlineName), (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },                             };
        }

    }
}
