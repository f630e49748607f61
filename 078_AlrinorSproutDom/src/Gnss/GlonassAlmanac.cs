namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GlonassAlmanacMetadata))]
    public sealed class GlonassAlmanac : DomainObject, IGlonassAlmanac, IMetadataProvider, IEquatable<IGlonassAlmanac>, IEquatable<GlonassAlmanac>
    {
        private static EqualsBuilder<GlonassAlmanac> EqualsBuilder = new EqualsBuilder<GlonassAlmanac>()
            .Include((GlonassAlmanac x) => x.SlotId)
            .Include((GlonassAlmanac x) => x.WN)
            .Include((GlonassAlmanac x) => x.Toa)
            .Include((GlonassAlmanac x) => x.Health)
            .Include((GlonassAlmanac x) => x.TransSlotId)
            .Include((GlonassAlmanac x) => x.FreqNumber)
            .Include((GlonassAlmanac x) => x.SatType)
            .Include((GlonassAlmanac x) => x.NT)
            .Include((GlonassAlmanac x) => x.TlambdaN)
            .Include((GlonassAlmanac x) => x.LambdaN)
            .Include((GlonassAlmanac x) => x.DeltaI)
            .Include((GlonassAlmanac x) => x.Eccentricity)
            .Include((GlonassAlmanac x) => x.ArgPerigee)
            .Include((GlonassAlmanac x) => x.DeltaT)
            .Include((GlonassAlmanac x) => x.DeltaTD)
            .Include((GlonassAlmanac x) => x.Tau)
            .Compile();

        private static HashCodeBuilder<GlonassAlmanac> HashCodeBuilder = new HashCodeBuilder<GlonassAlmanac>()
            .Include((GlonassAlmanac x) => x.SlotId)
            .Include((GlonassAlmanac x) => x.WN)
            .Include((GlonassAlmanac x) => x.Toa)
            .Include((GlonassAlmanac x) => x.Health)
            .Include((GlonassAlmanac x) => x.TransSlotId)
            .Include((GlonassAlmanac x) => x.FreqNumber)
            .Include((GlonassAlmanac x) => x.SatType)
            .Include((GlonassAlmanac x) => x.NT)
            .Include((GlonassAlmanac x) => x.TlambdaN)
            .Include((GlonassAlmanac x) => x.LambdaN)
            .Include((GlonassAlmanac x) => x.DeltaI)
            .Include((GlonassAlmanac x) => x.Eccentricity)
            .Include((GlonassAlmanac x) => x.ArgPerigee)
            .Include((GlonassAlmanac x) => x.DeltaT)
            .Include((GlonassAlmanac x) => x.DeltaTD)
            .Include((GlonassAlmanac x) => x.Tau)
            .Compile();

        [DataMember(Name = "si")]
        private byte slotId;

        [DataMember(Name = "wn")]
        private ushort wN;

        [DataMember(Name = "toa")]
        private uint toa;

        [DataMember(Name = "hlth")]
        private ushort health;

        [DataMember(Name = "tsi")]
        private byte transSlotId;

        [DataMember(Name = "fn")]
        private sbyte freqNumber;

        [DataMember(Name = "st")]
        private byte satType;

        [DataMember(Name = "nt")]
        private ushort nT;

        [DataMember(Name = "tln")]
        private double tlambdaN;

        [DataMember(Name = "ln")]
        private double lambdaN;

        [DataMember(Name = "di")]
        private double deltaI;

        [DataMember(Name = "ecc")]
        private double eccentricity;

        [DataMember(Name = "ap")]
        private double argPerigee;

        [DataMember(Name = "dt")]
        private double deltaT;

        [DataMember(Name = "dtd")]
        private double deltaTD;

        [DataMember(Name = "tau")]
        private double tau;

        public GlonassAlmanac()
        {
            tlambdaN = double.NaN;
            lambdaN = double.NaN;
            deltaI = double.NaN;
            eccentricity = double.NaN;
            argPerigee = double.NaN;
            deltaT = double.NaN;
            deltaTD = double.NaN;
            tau = double.NaN;
        }

        public GlonassAlmanac(GlonassAlmanac other)
        {
            tlambdaN = double.NaN;
            lambdaN = double.NaN;
            deltaI = double.NaN;
            eccentricity = double.NaN;
            argPerigee = double.NaN;
            deltaT = double.NaN;
            deltaTD = double.NaN;
            tau = double.NaN;
            CloneFrom(other);
        }

        public byte SlotId
        {
            get => slotId;
            set
            {
                ThrowIfReadOnly();
                slotId = value;
            }
        }

        public ushort WN
        {
            get => wN;
            set
            {
                ThrowIfReadOnly();
                wN = value;
            }
        }

        public uint Toa
        {
            get => toa;
            set
            {
                ThrowIfReadOnly();
                toa = value;
            }
        }

        public ushort Health
        {
            get => health;
            set
            {
                ThrowIfReadOnly();
                health = value;
            }
        }

        public byte TransSlotId
        {
            get => transSlotId;
            set
            {
                ThrowIfReadOnly();
                transSlotId = value;
            }
        }

        public sbyte FreqNumber
        {
            get => freqNumber;
            set
            {
                ThrowIfReadOnly();
                freqNumber = value;
            }
        }

        public byte SatType
        {
            get => satType;
            set
            {
                ThrowIfReadOnly();
                satType = value;
            }
        }

        public ushort NT
        {
            get => nT;
            set
            {
                ThrowIfReadOnly();
                nT = value;
            }
        }

        public double TlambdaN
        {
            get => tlambdaN;
            set
            {
                ThrowIfReadOnly();
                tlambdaN = value;
            }
        }

        public double LambdaN
        {
            get => lambdaN;
            set
            {
                ThrowIfReadOnly();
                lambdaN = value;
            }
        }

        public double DeltaI
        {
            get => deltaI;
            set
            {
                ThrowIfReadOnly();
                deltaI = value;
            }
        }

        public double Eccentricity
        {
            get => eccentricity;
            set
            {
                ThrowIfReadOnly();
                eccentricity = value;
            }
        }

        public double ArgPerigee
        {
            get => argPerigee;
            set
            {
                ThrowIfReadOnly();
                argPerigee = value;
            }
        }

        public double DeltaT
        {
            get => deltaT;
            set
            {
                ThrowIfReadOnly();
                deltaT = value;
            }
        }

        public double DeltaTD
        {
            get => deltaTD;
            set
            {
                ThrowIfReadOnly();
                deltaTD = value;
            }
        }

        public double Tau
        {
            get => tau;
            set
            {
                ThrowIfReadOnly();
                tau = value;
            }
        }

        public Boolean Equals(GlonassAlmanac other)
        {
            if (other == null || GetType() != other.GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as GlonassAlmanac);
        }

        /// <inheritdoc />
        public bool Equals(IGlonassAlmanac other)
        {
            return GlonassAlmanacMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Makes this instance read-only and returns it.
        /// </summary>
        /// <returns>this instance.</returns>
        public GlonassAlmanac AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance constant and returns it.
        /// </summary>
        /// <returns>this instance.</returns>
        public GlonassAlmanac AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <inheritdoc />
        public GlonassAlmanac CreateWritableClone()
        {
            return new GlonassAlmanac(this);
        }
    }
}
