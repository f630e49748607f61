using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [MetadataType(typeof(GNSSDOPMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSDOP : DomainObject, IGNSSDOP, IMetadataProvider, IEquatable<IGNSSDOP>, IEquatable<GNSSDOP>
    {
        public double this[DOPKind dopKind]
        {
            get
            {
                switch (dopKind)
                {
                    case DOPKind.GDOP:
                        return GDOP;
                    case DOPKind.HDOP:
                        return HDOP;
                    case DOPKind.PDOP:
                        return PDOP;
                    case DOPKind.VDOP:
                        return VDOP;
                    case DOPKind.TDOP:
                        return TDOP;
                }
                throw new IndexOutOfRangeException();
            }
            set
            {
                switch (dopKind)
                {
                    case DOPKind.GDOP:
                        GDOP = value;
                        break;
                    case DOPKind.HDOP:
                        HDOP = value;
                        break;
                    case DOPKind.PDOP:
                        PDOP = value;
                        break;
                    case DOPKind.VDOP:
                        VDOP = value;
                        break;
                    case DOPKind.TDOP:
                        TDOP = value;
                        break;
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        public GNSSDOP()
        {
            pDOP = Double.NaN;
            hDOP = Double.NaN;
            gDOP = Double.NaN;
            vDOP = Double.NaN;
            tDOP = Double.NaN;
        }

        public GNSSDOP(GNSSDOP other)
        {
            pDOP = Double.NaN;
            hDOP = Double.NaN;
            gDOP = Double.NaN;
            vDOP = Double.NaN;
            tDOP = Double.NaN;

            CloneFrom(other);
        }
        
        public GPSTime Epoch
        {
            get { return epoch; }
            set
            {
                ThrowIfReadOnly();
                epoch = value;
            }
        }

        public double PDOP
        {
            get { return pDOP; }
            set
            {
                ThrowIfReadOnly();
                pDOP = value;
            }
        }

        public double HDOP
        {
            get { return hDOP; }
            set
            {
                ThrowIfReadOnly();
                hDOP = value;
            }
        }

        public double GDOP
        {
            get { return gDOP; }
            set
            {
                ThrowIfReadOnly();
                gDOP = value;
            }
        }

        public double VDOP
        {
            get { return vDOP; }
            set
            {
                ThrowIfReadOnly();
                vDOP = value;
            }
        }

        public double TDOP
        {
            get { return tDOP; }
            set
            {
                ThrowIfReadOnly();
                tDOP = value;
            }
        }

        public bool Equals(GNSSDOP other)
        {
            if (other == null) return false;
            if (other.GetType() == GetType())
                return EqualsBuilder.AreEqual(this, other);
            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSDOP);
        }

        public bool Equals(IGNSSDOP other)
        {
            return GNSSDOPMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public GNSSDOP AsReadOnly()
        {
            base.MakeReadOnly();
            return this;
        }

        public GNSSDOP AsConstant()
        {
            MakeConstant();
            return this;
        }

        public GNSSDOP CreateWritableClone()
        {
            return new GNSSDOP(this);
        }

        private static EqualsBuilder<GNSSDOP> EqualsBuilder;

        private static HashCodeBuilder<GNSSDOP> HashCodeBuilder;

        static GNSSDOP()
        {
            EqualsBuilder = new EqualsBuilder<GNSSDOP>().Include(e => e.Epoch).Include(e => e.PDOP).Include(e => e.HDOP).Include(e => e.GDOP).Include(e => e.VDOP).Include(e => e.TDOP).Compile();
            HashCodeBuilder = new HashCodeBuilder<GNSSDOP>().Include(e => e.Epoch).Include(e => e.PDOP).Include(e => e.HDOP).Include(e => e.GDOP).Include(e => e.VDOP).Include(e => e.TDOP).Compile();
        }

        [DataMember(Name = "e")]
        private GPSTime epoch;

        [DataMember(Name = "p")]
        private double pDOP;

        [DataMember(Name = "h")]
        private double hDOP;

        [DataMember(Name = "g")]
        private double gDOP;

        [DataMember(Name = "v")]
        private double vDOP;

        [DataMember(Name = "t")]
        private double tDOP;
    }
}
