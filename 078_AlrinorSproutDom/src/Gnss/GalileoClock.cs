using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (GalileoClockMetadata))]
    [Serializable]
    public sealed class GalileoClock : DomainObject, IGalileoClock, IMetadataProvider, IEquatable<IGalileoClock>, IEquatable<GalileoClock>
    {
        #region Fields

        private static EqualsBuilder<GalileoClock> EqualsBuilder;

        private static HashCodeBuilder<GalileoClock> HashCodeBuilder;

        [DataMember(Name = "wn")]
        private UInt16 wN;

        [DataMember(Name = "tow")]
        private UInt32 tow;

        [DataMember(Name = "a0")]
        private Double a0 = Double.NaN;

        [DataMember(Name = "a1")]
        private Double a1 = Double.NaN;

        [DataMember(Name = "dtls")]
        private SByte deltaTls;

        [DataMember(Name = "wnt")]
        private UInt16 wNt;

        [DataMember(Name = "tot")]
        private UInt32 tot;

        [DataMember(Name = "wnlsf")]
        private UInt16 wNlsf;

        [DataMember(Name = "dn")]
        private UInt32 dN;

        [DataMember(Name = "dtlsf")]
        private SByte deltaTlsf;

        [DataMember(Name = "a0g")]
        private Double a0G = Double.NaN;

        [DataMember(Name = "a1g")]
        private Double a1G = Double.NaN;

        [DataMember(Name = "wn0g")]
        private UInt16 wN0G;

        [DataMember(Name = "t0g")]
        private UInt32 t0G;

        #endregion

        #region Constructors

        public GalileoClock()
        {
        }

        public GalileoClock(GalileoClock other)
        {
            CloneFrom(other);
        }

        #endregion

        #region Properties

        public UInt16 WN
        {
            get { return wN; }
            set
            {
                ThrowIfReadOnly();
                wN = value;
            }
        }

        public UInt32 Tow
        {
            get { return tow; }
            set
            {
                ThrowIfReadOnly();
                tow = value;
            }
        }

        public Double A0
        {
            get { return a0; }
            set
            {
                ThrowIfReadOnly();
                a0 = value;
            }
        }

        public Double A1
        {
            get { return a1; }
            set
            {
                ThrowIfReadOnly();
                a1 = value;
            }
        }

        public SByte DeltaTls
        {
            get { return deltaTls; }
            set
            {
                ThrowIfReadOnly();
                deltaTls = value;
            }
        }

        public UInt16 WNt
        {
            get { return wNt; }
            set
            {
                ThrowIfReadOnly();
                wNt = value;
            }
        }

        public UInt32 Tot
        {
            get { return tot; }
            set
            {
                ThrowIfReadOnly();
                tot = value;
            }
        }

        public UInt16 WNlsf
        {
            get { return wNlsf; }
            set
            {
                ThrowIfReadOnly();
                wNlsf = value;
            }
        }

        public UInt32 DN
        {
            get { return dN; }
            set
            {
                ThrowIfReadOnly();
                dN = value;
            }
        }

        public SByte DeltaTlsf
        {
            get { return deltaTlsf; }
            set
            {
                ThrowIfReadOnly();
                deltaTlsf = value;
            }
        }

        public Double A0G
        {
            get { return a0G; }
            set
            {
                ThrowIfReadOnly();
                a0G = value;
            }
        }

        public Double A1G
        {
            get { return a1G; }
            set
            {
                ThrowIfReadOnly();
                a1G = value;
            }
        }

        public UInt16 WN0G
        {
            get { return wN0G; }
            set
            {
                ThrowIfReadOnly();
                wN0G = value;
            }
        }

        public UInt32 T0G
        {
            get { return t0G; }
            set
            {
                ThrowIfReadOnly();
                t0G = value;
            }
        }

        #endregion

        #region Methods

        public bool Equals(GalileoClock other)
        {
            if (other != null && GetType() == other.GetType())
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as GalileoClock);
        }

        public bool Equals(IGalileoClock other)
        {
            return GalileoClockMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        #endregion

        #region Methods

        public GalileoClock AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public GalileoClock AsConstant()
        {
            MakeConstant();
            return this;
        }

        public GalileoClock CreateWritableClone()
        {
            return new GalileoClock(this);
        }

        #endregion
    }
}
