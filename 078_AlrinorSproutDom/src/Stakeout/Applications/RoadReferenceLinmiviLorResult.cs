using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(RoadReferenceLinmiviLorResultMetadata))]
    public sealed class RoadReferenceLinmiviLorResult : DomainObject, IRoadReferenceLinmiviLorResult, IMetadataProvider, IEquatable<IRoadReferenceLinmiviLorResult>, IEquatable<RoadReferenceLinmiviLorResult>
    {
        [DataMember(Name = "n")]
        private String name;
        [DataMember(Name = "c")]
        private Double chainage;
        [DataMember(Name = "aho")]
        private Double actualHorizontalOffset;
        [DataMember(Name = "avo")]
        private Double actualVerticalOffset;
        [DataMember(Name = "dho")]
        private Double definedHorizontalOffset;
        [DataMember(Name = "dvo")]
        private Double definedVerticalOffset;

        private static EqualsBuilder<RoadReferenceLinmiviLorResult> EqualsBuilder;
        private static HashCodeBuilder<RoadReferenceLinmiviLorResult> HashCodeBuilder;


        public RoadReferenceLinmiviLorResult() {
            Chainage = Double.NaN;
            ActualHorizontalOffset = Double.NaN;
            ActualVerticalOffset = Double.NaN;
            DefinedHorizontalOffset = Double.NaN;
            DefinedVerticalOffset = Double.NaN;
        }
        public RoadReferenceLinmiviLorResult(RoadReferenceLinmiviLorResult other) {
            Chainage = Double.NaN;
            ActualHorizontalOffset = Double.NaN;
            ActualVerticalOffset = Double.NaN;
            DefinedHorizontalOffset = Double.NaN;
            DefinedVerticalOffset = Double.NaN;
            CloneFrom(other);
        }

        public String Name { 
            get { 
                return name; 
            } 
            set { 
                ThrowIfReadOnly();
                name = value;
            } } 
        public Double Chainage { 
            get { 
                return chainage; 
            } 
            set { 
                ThrowIfReadOnly();
                chainage = value;
            } } 
        public Double ActualHorizontalOffset { 
            get { 
                return actualHorizontalOffset; 
            } 
            set { 
                ThrowIfReadOnly();
                actualHorizontalOffset = value;
            } } 
        public Double ActualVerticalOffset { 
            get { 
                return actualVerticalOffset; 
            } 
            set { 
                ThrowIfReadOnly();
                actualVerticalOffset = value;
            } } 
        public Double DefinedHorizontalOffset { 
            get { 
                return definedHorizontalOffset; 
            } 
            set { 
                ThrowIfReadOnly();
                definedHorizontalOffset = value;
            } } 
        public Double DefinedVerticalOffset { 
            get { 
                return definedVerticalOffset; 
            } 
            set { 
                ThrowIfReadOnly();
                definedVerticalOffset = value;
            } }            
        public Boolean Equals(RoadReferenceLinmiviLorResult other) {
            if (other == null) return false;
            if (other.GetType() != GetType()) return false;
            return EqualsBuilder.AreEqual(this, other);
        }
        public override Boolean Equals(Object obj) {
            return Equals(obj as RoadReferenceLinmiviLorResult);
        }
        public Boolean Equals(IRoadReferenceLinmiviLorResult other) {
            return RoadReferenceLinmiviLorResultMetadata.AreEqual(this, other);
        }
        public override Int32 GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public RoadReferenceLinmiviLorResult AsReadOnly() {
            MakeReadOnly();
            return this;
        }
        public RoadReferenceLinmiviLorResult AsConstant() {
            MakeConstant();
            return this;
        }
        public RoadReferenceLinmiviLorResult CreateWritableClone() {
            return new RoadReferenceLinmiviLorResult(this);
        }
        
        static RoadReferenceLinmiviLorResult() {
            EqualsBuilder = new EqualsBuilder<RoadReferenceLinmiviLorResult>()
				.Include(it => it.Name)
				.Include(it => it.Chainage)
				.Include(it => it.ActualHorizontalOffset)
				.Include(it => it.ActualVerticalOffset)
				.Include(it => it.DefinedHorizontalOffset)
				.Include(it => it.DefinedVerticalOffset).Compile();
            HashCodeBuilder = new HashCodeBuilder<RoadReferenceLinmiviLorResult>()
				.Include(it => it.Name)
				.Include(it => it.Chainage)
				.Include(it => it.ActualHorizontalOffset)
				.Include(it => it.ActualVerticalOffset)
				.Include(it => it.DefinedHorizontalOffset)
				.Include(it => it.DefinedVerticalOffset).Compile();
        }
    }
}
