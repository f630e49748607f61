namespace Alrinor.Sprout.Dom.Adjustment
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [MetadataType(typeof(AdjustmentResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AdjustmentResult
        : Result, IAdjustmentResult, IEquatable<IResult>, IEquatable<IAdjustmentResult>, IEquatable<AdjustmentResult>
    {
        private static readonly EqualsBuilder<AdjustmentResult> EqualsBuilder;
        private static readonly HashCodeBuilder<AdjustmentResult> HashCodeBuilder;

        [DataMember(Name="AP")]
        private IAdjustmentParameter parameter;
        [DataMember(Name="ST")]
        private IAdjustmentStatistics statistics;
        [DataMember(Name="AF")]
        private AdjustmentResultFlags flags;

        static AdjustmentResult()
        {
            EqualsBuilder = new EqualsBuilder<AdjustmentResult>().Compile();
            HashCodeBuilder = new HashCodeBuilder<AdjustmentResult>().Compile();
        }

        public AdjustmentResult()
        {
        }

        public AdjustmentResult(AdjustmentResult other)
        {
            this.CloneFrom(other);
        }

        public IAdjustmentParameter Parameter
        {
            get => this.parameter; 
            set { this.ThrowIfReadOnly(); this.parameter = value; }
        }

        public IAdjustmentStatistics Statistics
        {
            get => this.statistics; 
            set { this.ThrowIfReadOnly(); this.statistics = value; }
        }

        public AdjustmentResultFlags Flags
        {
            get => this.flags; 
            set { this.ThrowIfReadOnly(); this.flags = value; }
        }

        public bool Equals(AdjustmentResult other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        public override bool Equals(object obj) => this.Equals(obj as AdjustmentResult);

        public bool Equals(IAdjustmentResult other)
        {
            return AdjustmentResultMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());

        public AdjustmentResult AsReadOnly() { this.MakeReadOnly(); return this; }

        public AdjustmentResult AsConstant() { this.MakeConstant(); return this; }

        public AdjustmentResult CreateWritableClone() => new AdjustmentResult(this);
    }
}
