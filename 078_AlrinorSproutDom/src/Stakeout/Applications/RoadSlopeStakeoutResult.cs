namespace Alrinor.Sprout.Dom.Stakeout.Applications {
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using MetadataObject = Alrinor.Sprout.Model.MetadataObject;
    using MetadataTypeAttribute = Alrinor.Sprout.Model.MetadataTypeAttribute;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.SerializableAttribute()]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(RoadSlopeStakeoutResultMetadata))]
    public sealed class RoadSlopeStakeoutResult : RoadSlopmiviLorResult, IRoadSlopeStakeoutResult, IRoadStakeoutResult, IRoadSurveyResult, IPointSurveyResult, IStakeoutResult, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IStakeoutResult>, System.IEquatable<IPointSurveyResult>, System.IEquatable<IRoadSurveyResult>, System.IEquatable<IRoadStakeoutResult>, IRoadSlopmiviLorResult, System.IEquatable<IRoadSlopmiviLorResult>, System.IEquatable<IRoadSlopeStakeoutResult>, System.IEquatable<RoadSlopeStakeoutResult> {
        
        private static Alrinor.Sprout.Utility.EqualsBuilder<RoadSlopeStakeoutResult> EqualsBuilder;

        private static Alrinor.Sprout.Utility.HashCodeBuilder<RoadSlopeStakeoutResult> HashCodeBuilder;

        [System.Runtime.Serialization.DataMemberAttribute(Name="DP")]
        private IPosition designPosition;

        private static RoadSlopeStakeoutResult _readOnlyInstance;

        public RoadSlopeStakeoutResult() {
        }

        public RoadSlopeStakeoutResult(RoadSlopeStakeoutResult other) {
            this.CloneFrom(other);
        }

        public IPosition DesignPosition {
            get {
                return this.designPosition;
            }
            set {
                this.ThrowIfReadOnly();
                this.designPosition = value;
            }
        }
        
        public bool Equals(RoadSlopeStakeoutResult other) {
            if (!base.Equals(((RoadSlopmiviLorResult)(other)))) {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        public override bool Equals(object obj) {
            return this.Equals((obj as RoadSlopeStakeoutResult));
        }

        public bool Equals(IRoadStakeoutResult other) {
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        public bool Equals(IRoadSlopeStakeoutResult other) {
            return RoadSlopeStakeoutResultMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() {
            int hashCode = base.GetHashCode();
            hashCode = HashCodeBuilder.ComputeHashCode(this, hashCode);
            return hashCode;
        }
        
        public RoadSlopeStakeoutResult AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }
        
        public RoadSlopeStakeoutResult AsConstant() {
            this.MakeConstant();
            return this;
        }
        
        public RoadSlopeStakeoutResult CreateWritableClone() {
            return new RoadSlopeStakeoutResult(this);
        }
        
        static RoadSlopeStakeoutResult() {
            {
                HashCodeBuilder = new HashCodeBuilder<RoadSlopeStakeoutResult>().Include((Expression<System.Func<RoadSlopeStakeoutResult, IPosition>>)(v => v.DesignPosition)).Compile();
            }
            EqualsBuilder = new EqualsBuilder<RoadSlopeStakeoutResult>().Include((Expression<System.Func<RoadSlopeStakeoutResult, IPosition>>)(v => v.DesignPosition)).Compile();
        }
    }
}
