namespace Alrinor.Sprout.Dom.Adjustment
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    /// <summary>
    /// 概略調整結果情報のメタデータを提供します。
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class PreAnalysisResultMetadata : MetadataObject
    {
        static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        static readonly EqualsBuilder<IPreAnalysisResult> EqualsBuilder = new EqualsBuilder<IPreAnalysisResult>().Compile();

        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <inheritdoc/>
        public override Type DomType => typeof(PreAnalysisResult);

        /// <inheritdoc/>
        public override Type InterfaceType => typeof(IPreAnalysisResult);

        /// <summary>
        /// Static method to compare two objects for equal values.
        /// </summary>
        public static bool AreEqual(IPreAnalysisResult a, IPreAnalysisResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IPreAnalysisResult, b as IPreAnalysisResult);
        }

        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(IPreAnalysisResult.SuspiciousObservations), new PropertyMetadata<IPreAnalysisResult, List<ISuspiciousObservation>>(nameof(IPreAnalysisResult.SuspiciousObservations), null, CheckedConstraints<List<ISuspiciousObservation>>.Empty, EnforcedConstraints<List<ISuspiciousObservation>>.Empty) },
                { nameof(IPreAnalysisResult.AdjustmentErrors), new PropertyMetadata<IPreAnalysisResult, List<IAdjustmentError>>(nameof(IPreAnalysisResult.AdjustmentErrors), null, CheckedConstraints<List<IAdjustmentError>>.Empty, EnforcedConstraints<List<IAdjustmentError>>.Empty) },
                { nameof(IPreAnalysisResult.PossibleIdenticalMeasurements), new PropertyMetadata<IPreAnalysisResult, List<IPossibleIdenticalMeasurement>>(nameof(IPreAnalysisResult.PossibleIdenticalMeasurements), null, CheckedConstraints<List<IPossibleIdenticalMeasurement>>.Empty, EnforcedConstraints<List<IPossibleIdenticalMeasurement>>.Empty) },
                { nameof(IPreAnalysisResult.PossibleIdenticalPoints), new PropertyMetadata<IPreAnalysisResult, List<IPossibleIdenticalPoint>>(nameof(IPreAnalysisResult.PossibleIdenticalPoints), null, CheckedConstraints<List<IPossibleIdenticalPoint>>.Empty, EnforcedConstraints<List<IPossibleIdenticalPoint>>.Empty) }
            };
        }
    }
}
