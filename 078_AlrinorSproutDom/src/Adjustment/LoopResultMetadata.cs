namespace Alrinor.Sprout.Dom.Adjustment
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class LoopResultMetadata : MetadataObject
    {
        static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        static readonly EqualsBuilder<ILoopResult> EqualsBuilder = new EqualsBuilder<ILoopResult>()
                .Include(o => o.LoopKind)
                .Include(o => o.Length)
                .Include(o => o.WTestLimit)
                .Include(o => o.Tolerance)
                .Compile();

        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <inheritdoc/>
        public override Type DomType => typeof(LoopResult);

        /// <inheritdoc/>
        public override Type InterfaceType { get => typeof(ILoopResult); }

        /// <summary>
        /// Static method to compare two objects for equal values.
        /// </summary>
        public static bool AreEqual(ILoopResult a, ILoopResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ILoopResult, b as ILoopResult);
        }

        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(LoopKind), new PropertyMetadata<ILoopResult, LoopKind>(nameof(LoopKind), null, CheckedConstraints<LoopKind>.Empty, EnforcedConstraints<LoopKind>.Empty) },
                { nameof(ILoopResult.Length), new PropertyMetadata<ILoopResult, double>(nameof(ILoopResult.Length), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(ILoopResult.Measurements), new PropertyMetadata<ILoopResult, List<IMeasurement>>(nameof(ILoopResult.Measurements), null, CheckedConstraints<List<IMeasurement>>.Empty, EnforcedConstraints<List<IMeasurement>>.Empty) },
                { nameof(ILoopResult.Misclosures), new PropertyMetadata<ILoopResult, Dictionary<ObservationKind, double>>(nameof(ILoopResult.Misclosures), null, CheckedConstraints<Dictionary<ObservationKind, double>>.Empty, EnforcedConstraints<Dictionary<ObservationKind, double>>.Empty) },
                { nameof(ILoopResult.WTests), new PropertyMetadata<ILoopResult, Dictionary<ObservationKind, double>>(nameof(ILoopResult.WTests), null, CheckedConstraints<Dictionary<ObservationKind, double>>.Empty, EnforcedConstraints<Dictionary<ObservationKind, double>>.Empty) },
                { nameof(ILoopResult.WTestLimit), new PropertyMetadata<ILoopResult, double>(nameof(ILoopResult.WTestLimit), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(ILoopResult.Tolerance), new PropertyMetadata<ILoopResult, double>(nameof(ILoopResult.Tolerance), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) }
            };
        }
    }
}
