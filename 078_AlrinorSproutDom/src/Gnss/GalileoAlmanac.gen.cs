namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GalileoAlmanacMetadata))]
    public sealed class GalileoAlmanac : GNSSAlmanac, IGalileoAlmanac, IEquatable<GalileoAlmanac>
    {
        public GalileoAlmanac()
        {
        }

        public GalileoAlmanac(GalileoAlmanac other)
        {
            this.CloneFrom((DomainObject) other);
        }

        private static EqualsBuilder<GalileoAlmanac> EqualsBuilder;

        private static HashCodeBuilder<GalileoAlmanac> HashCodeBuilder;

        [DataMember(Name = "drf")]
        private byte dataRecFlag;

        [DataMember(Name = "fns")]
        private byte fNavStatus;

        [DataMember(Name = "ins")]
        private byte iNavStatus;

        public byte DataRecFlag
        {
            get
            {
                return this.dataRecFlag;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.dataRecFlag = value;
            }
        }

        public byte FNavStatus
        {
            get
            {
                return this.fNavStatus;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.fNavStatus = value;
            }
        }

        public byte INavStatus
        {
            get
            {
                return this.iNavStatus;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.iNavStatus = value;
            }
        }

        public bool Equals(GalileoAlmanac other)
        {
            if (!base.Equals((GNSSAlmanac) other))
            {
                return false;
            }

            return GalileoAlmanac.EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as GalileoAlmanac);
        }

        public bool Equals(IGalileoAlmanac other)
        {
            return GalileoAlmanacMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public GalileoAlmanac AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public GalileoAlmanac AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public GalileoAlmanac CreateWritableClone()
        {
            return new GalileoAlmanac(this);
        }
    }
}
