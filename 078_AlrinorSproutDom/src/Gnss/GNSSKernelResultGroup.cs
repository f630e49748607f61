using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;


using Alrinor.Sprout.Model;
namespace Alrinor.Sprout.Dom.Gnss
{
    
    [Serializable]
    [MetadataType(typeof(GNSSKernelResultGroupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSKernelResultGroup : DomainObject, IGNSSKernelResultGroup, IMetadataProvider, IEquatable<IGNSSKernelResultGroup>, IEquatable<GNSSKernelResultGroup>
    {
        private static EqualsBuilder<GNSSKernelResultGroup> EqualsBuilder;
        private static HashCodeBuilder<GNSSKernelResultGroup> HashCodeBuilder;

        [DataMember(Name = "KR")]
        private List<IGNSSKernelResult> kernelResults;
        
        public GNSSKernelResultGroup()
        {
            this.kernelResults = new List<IGNSSKernelResult>();
        }

        public GNSSKernelResultGroup(GNSSKernelResultGroup other)
        {
            this.kernelResults = new List<IGNSSKernelResult>();

            CloneFrom(other);
        }

        public System.Collections.Generic.List<IGNSSKernelResult> KernelResults
        {
            get
            {
                return this.kernelResults;
            }
            private set
            {
                ThrowIfReadOnly();
                this.kernelResults = value;
            }
        }
        public bool Equals(GNSSKernelResultGroup other)
        {
            if (other is null || other.GetType() != GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSKernelResultGroup);
        }
             
        public bool Equals(IGNSSKernelResultGroup other) => GNSSKernelResultGroupMetadata.AreEqual(this, other);
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public GNSSKernelResultGroup AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }


        public GNSSKernelResultGroup AsConstant()
        {
            MakeConstant();

            return this;
        }

        public GNSSKernelResultGroup CreateWritableClone()
        {
            return new GNSSKernelResultGroup(this);
        }

        static GNSSKernelResultGroup()
        {
            EqualsBuilder = new EqualsBuilder<GNSSKernelResultGroup>()
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<GNSSKernelResultGroup>()
                .Compile();
        }

    }
}
