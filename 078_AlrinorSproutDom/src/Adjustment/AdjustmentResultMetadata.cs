namespace Alrinor.Sprout.Dom.Adjustment
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model.Constraints;


    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AdjustmentResultMetadata
        : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<IAdjustmentResult> EqualsBuilder;

        static AdjustmentResultMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IAdjustmentResult>().Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(AdjustmentResult);

        public override Type InterfaceType => typeof(IAdjustmentResult);

        public static bool AreEqual(IAdjustmentResult a, IAdjustmentResult b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            return ResultMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AdjustmentResultMetadata.AreEqual(a as IAdjustmentResult, b as IAdjustmentResult);
        }

        // GENERATED: Properties
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IResult)))
            {
                { nameof(IAdjustmentResult.Parameter), new PropertyMetadata<IAdjustmentResult, IAdjustmentParameter>(nameof(IAdjustmentResult.Parameter), null, CheckedConstraints<IAdjustmentParameter>.Empty, EnforcedConstraints<IAdjustmentParameter>.Empty, false) },
                { nameof(IAdjustmentResult.Statistics), new PropertyMetadata<IAdjustmentResult, IAdjustmentStatistics>(nameof(IAdjustmentResult.Statistics), null, CheckedConstraints<IAdjustmentStatistics>.Empty, EnforcedConstraints<IAdjustmentStatistics>.Empty, false) },
                { nameof(IAdjustmentResult.Flags), new PropertyMetadata<IAdjustmentResult, AdjustmentResultFlags>(nameof(IAdjustmentResult.Flags), null, CheckedConstraints<AdjustmentResultFlags>.Empty, EnforcedConstraints<AdjustmentResultFlags>.Empty, false) }
            };
        }
    }
}
