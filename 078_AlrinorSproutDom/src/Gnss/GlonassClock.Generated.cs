namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
    using DomainObject = Alrinor.Sprout.Model.DomainObject;

    [Serializable]
    [MetadataType(typeof(GlonassClockMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GlonassClock : DomainObject, IGlonassClock, IMetadataProvider, IEquatable<IGlonassClock>, IEquatable<GlonassClock>
    {
        private static readonly EqualsBuilder<GlonassClock> EqualsBuilder;
        
        private static readonly HashCodeBuilder<GlonassClock> HashCodeBuilder;
        
        [DataMember(Name = "wn")]
        private ushort wN;
        
        [DataMember(Name = "toa")]
        private uint toa;
        
        [DataMember(Name = "tsi")]
        private byte transSlotId;
        
        [DataMember(Name = "st")]
        private byte satType;
        
        [DataMember(Name = "na")]
        private ushort nA;
        
        [DataMember(Name = "taugps")]
        private double tauGps;
        
        [DataMember(Name = "n4")]
        private byte n4;
        
        [DataMember(Name = "kp")]
        private byte kP;
        
        [DataMember(Name = "tauglo")]
        private double tauGlonass;
        
        [DataMember(Name = "b1")]
        private double b1;
        
        [DataMember(Name = "b2")]
        private double b2;
        
        public GlonassClock()
        {
            tauGps = Double.NaN;
            tauGlonass = Double.NaN;
            b1 = Double.NaN;
            b2 = Double.NaN;
        }
        
        public GlonassClock(GlonassClock other) : 
        this()
        {
            CloneFrom(other);
        }
        
        public ushort WN
        {
            get
            {
                return wN;
            }
                
            set
            {
                ThrowIfReadOnly();
                wN = value;
            }
        }
        
        public uint Toa
        {
            get
            {
                return toa;
            }
                
            set
            {
                ThrowIfReadOnly();
                toa = value;
            }
        }
        
        public byte TransSlotId
        {
            get
            {
                return transSlotId;
            }
                
            set
            {
                ThrowIfReadOnly();
                transSlotId = value;
            }
        }
        
        public byte SatType
        {
            get
            {
                return satType;
            }
                
            set
            {
                ThrowIfReadOnly();
                satType = value;
            }
        }
        
        public ushort NA
        {
            get
            {
                return nA;
            }
                
            set
            {
                ThrowIfReadOnly();
                nA = value;
            }
        }
        
        public double TauGps
        {
            get
            {
                return tauGps;
            }
                
            set
            {
                ThrowIfReadOnly();
                tauGps = value;
            }
        }
        
        public byte N4
        {
            get
            {
                return n4;
            }
                
            set
            {
                ThrowIfReadOnly();
                n4 = value;
            }
        }
        
        public byte KP
        {
            get
            {
                return kP;
            }
                
            set
            {
                ThrowIfReadOnly();
                kP = value;
            }
        }
        
        public double TauGlonass
        {
            get
            {
                return tauGlonass;
            }
                
            set
            {
                ThrowIfReadOnly();
                tauGlonass = value;
            }
        }
        
        public double B1
        {
            get
            {
                return b1;
            }
                
            set
            {
                ThrowIfReadOnly();
                b1 = value;
            }
        }
        
        public double B2
        {
            get
            {
                return b2;
            }
                
            set
            {
                ThrowIfReadOnly();
                b2 = value;
            }
        }
        
        public bool Equals(GlonassClock other)
        {
            if (other == null || other.GetType() != this.GetType())
            {
                return false;
            }
            
            return EqualsBuilder.AreEqual(this, other);
        }
        
        public override bool Equals(object obj)
        {
            return Equals(obj as GlonassClock);
        }
        
        public bool Equals(IGlonassClock other)
        {
            return GlonassClockMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        
        public GlonassClock AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        
        public GlonassClock AsConstant()
        {
            MakeConstant();
            return this;
        }
        
        /// <summary>
        /// Creates a mutable clone of this object.
        /// </summary>
        public GlonassClock CreateWritableClone()
        {
            return new GlonassClock(this);
        }
        
        static GlonassClock()
        {
            EqualsBuilder = new EqualsBuilder<GlonassClock>()
                            .Include(x => x.WN)
                            .Include(x => x.Toa)
                            .Include(x => x.TransSlotId)
                            .Include(x => x.SatType)
                            .Include(x => x.NA)
                            .Include(x => x.TauGps)
                            .Include(x => x.N4)
                            .Include(x => x.KP)
                            .Include(x => x.TauGlonass)
                            .Include(x => x.B1)
                            .Include(x => x.B2)
                            .Compile();
            HashCodeBuilder = new HashCodeBuilder<GlonassClock>()
                              .Include(x => x.WN)
                              .Include(x => x.Toa)
                              .Include(x => x.TransSlotId)
                              .Include(x => x.SatType)
                              .Include(x => x.NA)
                              .Include(x => x.TauGps)
                              .Include(x => x.N4)
                              .Include(x => x.KP)
                              .Include(x => x.TauGlonass)
                              .Include(x => x.B1)
                              .Include(x => x.B2)
                              .Compile();
        }
    }
}
