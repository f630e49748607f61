using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Generated code.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1118:ParameterMustNotSpanMultipleLines", Justification = "Generated code.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Generated code.")]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    
    public sealed class StakeoutPointParameterMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static readonly EqualsBuilder<IStakeoutPointParameter> EqualsBuilder
            = new EqualsBuilder<IStakeoutPointParameter>()
            .Include(o => o.Offset)
            .Include(o => o.HeightOffset)
            .Include(o => o.Chainage)
            .Include(o => o.DTMJobName)
            .Include(o => o.DTMLayerName)
            .Compile();

        ///<inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        ///<inheritdoc/>
        public override Type DomType => typeof(StakeoutPointParameter);

        ///<inheritdoc/>
        public override Type InterfaceType => typeof(IStakeoutPointParameter);

        public static bool AreEqual(IStakeoutPointParameter a, IStakeoutPointParameter b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return StakeoutParameterMetadata.AreEqual(a, b);
            }
            else
            {
                return false;
            }
        }

        ///<inheritdoc/>
        [DebuggerStepThrough]
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IStakeoutPointParameter, b as IStakeoutPointParameter);


        /// <summary>
        ///   Creates properties based on properties found in <c>StakeoutPointParameter</c>.
        /// </summary>
        /// <returns>The new properties metadata.</returns>
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1118:ParameterMustNotSpanMultipleLines", Justification = "Generated code.")]
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IStakeoutParameter)))
            {
                { "Offset", new PropertyMetadata<IStakeoutPointParameter, double>("Offset", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "HeightOffset", new PropertyMetadata<IStakeoutPointParameter, double>("HeightOffset", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Chainage", new PropertyMetadata<IStakeoutPointParameter, double>("Chainage", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DTMJobName", new PropertyMetadata<IStakeoutPointParameter, string>("DTMJobName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "DTMLayerName", new PropertyMetadata<IStakeoutPointParameter, string>("DTMLayerName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
            };

            return result;
        }
    }
}
