using System;
using System.CodeDom.Compiler;

using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [Serializable]
    [MetadataType(typeof(StakeoutReferenceFeatureParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class StakeoutReferenceFeatureParameter : StakeoutPointParameter, Dom.Stakeout.Applications.IStakeoutReferenceFeatureParameter, IEquatable<StakeoutReferenceFeatureParameter>
    {    
        private static EqualsBuilder<StakeoutReferenceFeatureParameter> EqualsBuilder;
        private static HashCodeBuilder<StakeoutReferenceFeatureParameter> HashCodeBuilder;

        /// <summary>
        /// Represents a Feature, e.g. Line, Surface.
        /// </summary>
        [DataMember (Name="refl" )]
        private Features.IFeature referenceFeature;

        public StakeoutReferenceFeatureParameter()
        {
        }

        public Features.IFeature ReferenceFeature
        {
            get
            {
                return this.referenceFeature;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.referenceFeature = value;
            }
        }
        
        /// <returns>bool</returns>
        /// <param name="other">The other object to compare with.</param>
        public bool Equals(StakeoutReferenceFeatureParameter other)
        {
            if (!base.Equals(other)) 
            {
                return false;
            }
        
            return EqualsBuilder.AreEqual (this, other);
        }
        
        public override bool Equals (object obj)
        {
            return Equals (obj as StakeoutReferenceFeatureParameter);
        }
		
		public bool Equals (IStakeoutReferenceFeatureParameter other)
		{
            return StakeoutReferenceFeatureParameterMetadata.AreEqual (this, other);
		}
		
        public override int GetHashCode ()
        {
            return HashCodeBuilder.ComputeHashCode (this, base.GetHashCode ());
        }

        public StakeoutReferenceFeatureParameter AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public StakeoutReferenceFeatureParameter AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        public StakeoutReferenceFeatureParameter(StakeoutReferenceFeatureParameter other)
            : this()
        {
            this.CloneFrom(other);
        }

        public StakeoutReferenceFeatureParameter CreateWritableClone()
        {
            return new StakeoutReferenceFeatureParameter(this);
        }
    }
}
