using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss {
    // WARNING: Do not change this class, it is generated
    [Serializable]
    [MetadataType(typeof (GNSSEphemerisMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class GNSSEphemeris : DomainObject, IGNSSEphemeris, IEquatable<IGNSSEphemeris>, IEquatable<GNSSEphemeris> {
        #region Constructors

        static GNSSEphemeris() {
            EqualsBuilder = new EqualsBuilder<GNSSEphemeris>()
                .Include(c => c.SvId)
                .Include(c => c.Source)
                .Include(c => c.WN)
                .Include(c => c.Toe)
                .Include(c => c.M0)
                .Include(c => c.DeltaN)
                .Include(c => c.Eccentricity)
                .Include(c => c.SqrtA)
                .Include(c => c.Omega0)
                .Include(c => c.OmegaDot)
                .Include(c => c.ArgPerigee)
                .Include(c => c.I0)
                .Include(c => c.IDot)
                .Include(c => c.Cuc)
                .Include(c => c.Cus)
                .Include(c => c.Crc)
                .Include(c => c.Crs)
                .Include(c => c.Cic)
                .Include(c => c.Cis)
                .Include(c => c.Af0)
                .Include(c => c.Af1)
                .Include(c => c.Af2)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<GNSSEphemeris>()
                .Include(c => c.SvId)
                .Include(c => c.Source)
                .Include(c => c.WN)
                .Include(c => c.Toe)
                .Include(c => c.M0)
                .Include(c => c.DeltaN)
                .Include(c => c.Eccentricity)
                .Include(c => c.SqrtA)
                .Include(c => c.Omega0)
                .Include(c => c.OmegaDot)
                .Include(c => c.ArgPerigee)
                .Include(c => c.I0)
                .Include(c => c.IDot)
                .Include(c => c.Cuc)
                .Include(c => c.Cus)
                .Include(c => c.Crc)
                .Include(c => c.Crs)
                .Include(c => c.Cic)
                .Include(c => c.Cis)
                .Include(c => c.Af0)
                .Include(c => c.Af1)
                .Include(c => c.Af2)
                .Compile();
        }

        protected GNSSEphemeris() {
            m0 = Double.NaN;
            deltaN = Double.NaN;
            eccentricity = Double.NaN;
            sqrtA = Double.NaN;
            omega0 = Double.NaN;
            omegaDot = Double.NaN;
            argPerigee = Double.NaN;
            i0 = Double.NaN;
            iDot = Double.NaN;
            cuc = Double.NaN;
            cus = Double.NaN;
            crc = Double.NaN;
            crs = Double.NaN;
            cic = Double.NaN;
            cis = Double.NaN;
            af0 = Double.NaN;
            af1 = Double.NaN;
            af2 = Double.NaN;
        }

        protected GNSSEphemeris(GNSSEphemeris other) : this() {
            this.CloneFrom(other);
        }
        #endregion

        #region Attributes

        private readonly static EqualsBuilder<GNSSEphemeris> EqualsBuilder;

        private readonly static HashCodeBuilder<GNSSEphemeris> HashCodeBuilder;

        [DataMember(Name="sid")]
        private byte svId;

        [DataMember(Name="es")]
        private EphemerisSource source;

        [DataMember(Name="wn")]
        private ushort wN;

        [DataMember(Name="toe")]
        private uint toe;

        [DataMember(Name="m0")]
        private double m0;

        [DataMember(Name="dn")]
        private double deltaN;

        [DataMember(Name="ecc")]
        private double eccentricity;

        [DataMember(Name="sa")]
        private double sqrtA;

        [DataMember(Name="o0")]
        private double omega0;

        [DataMember(Name="od")]
        private double omegaDot;

        [DataMember(Name="ap")]
        private double argPerigee;

        [DataMember(Name="i0")]
        private double i0;

        [DataMember(Name="idot")]
        private double iDot;

        [DataMember(Name="cuc")]
        private double cuc;

        [DataMember(Name="cus")]
        private double cus;

        [DataMember(Name="crc")]
        private double crc;

        [DataMember(Name="crs")]
        private double crs;

        [DataMember(Name="cic")]
        private double cic;

        [DataMember(Name="cis")]
        private double cis;

        [DataMember(Name="af0")]
        private double af0;

        [DataMember(Name="af1")]
        private double af1;

        [DataMember(Name="af2")]
        private double af2;

        #endregion

        #region Properties

        public byte SvId {
            get {
                return this.svId;
            }
            set {
                this.ThrowIfReadOnly();
                this.svId = value;
            }
        }

        public EphemerisSource Source {
            get {
                return this.source;
            }
            set {
                this.ThrowIfReadOnly();
                this.source = value;
            }
        }

        public ushort WN {
            get {
                return this.wN;
            }
            set {
                this.ThrowIfReadOnly();
                this.wN = value;
            }
        }

        public uint Toe {
            get {
                return this.toe;
            }
            set {
                this.ThrowIfReadOnly();
                this.toe = value;
            }
        }

        public double M0 {
            get {
                return this.m0;
            }
            set {
                this.ThrowIfReadOnly();
                this.m0 = value;
            }
        }

        public double DeltaN {
            get {
                return this.deltaN;
            }
            set {
                this.ThrowIfReadOnly();
                this.deltaN = value;
            }
        }

        public double Eccentricity {
            get {
                return this.eccentricity;
            }
            set {
                this.ThrowIfReadOnly();
                this.eccentricity = value;
            }
        }

        public double SqrtA {
            get {
                return this.sqrtA;
            }
            set {
                this.ThrowIfReadOnly();
                this.sqrtA = value;
            }
        }

        public double Omega0 {
            get {
                return this.omega0;
            }
            set {
                this.ThrowIfReadOnly();
                this.omega0 = value;
            }
        }

        public double OmegaDot {
            get {
                return this.omegaDot;
            }
            set {
                this.ThrowIfReadOnly();
                this.omegaDot = value;
            }
        }

        public double ArgPerigee {
            get {
                return this.argPerigee;
            }
            set {
                this.ThrowIfReadOnly();
                this.argPerigee = value;
            }
        }

        public double I0 {
            get {
                return this.i0;
            }
            set {
                this.ThrowIfReadOnly();
                this.i0 = value;
            }
        }

        public double IDot {
            get {
                return this.iDot;
            }
            set {
                this.ThrowIfReadOnly();
                this.iDot = value;
            }
        }

        public double Cuc {
            get {
                return this.cuc;
            }
            set {
                this.ThrowIfReadOnly();
                this.cuc = value;
            }
        }

        public double Cus {
            get {
                return this.cus;
            }
            set {
                this.ThrowIfReadOnly();
                this.cus = value;
            }
        }

        public double Crc {
            get {
                return this.crc;
            }
            set {
                this.ThrowIfReadOnly();
                this.crc = value;
            }
        }

        public double Crs {
            get {
                return this.crs;
            }
            set {
                this.ThrowIfReadOnly();
                this.crs = value;
            }
        }

        public double Cic {
            get {
                return this.cic;
            }
            set {
                this.ThrowIfReadOnly();
                this.cic = value;
            }
        }

        public double Cis {
            get {
                return this.cis;
            }
            set {
                this.ThrowIfReadOnly();
                this.cis = value;
            }
        }

        public double Af0 {
            get {
                return this.af0;
            }
            set {
                this.ThrowIfReadOnly();
                this.af0 = value;
            }
        }

        public double Af1 {
            get {
                return this.af1;
            }
            set {
                this.ThrowIfReadOnly();
                this.af1 = value;
            }
        }

        public double Af2 {
            get {
                return this.af2;
            }
            set {
                this.ThrowIfReadOnly();
                this.af2 = value;
            }
        }

        #endregion

        #region Operations

        #region Equals and GetHashCode implementation
        public bool Equals(GNSSEphemeris other) {
            return (object)other != null && GetType() == other.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj) {
            return Equals(obj as GNSSEphemeris);
        }

        public bool Equals(IGNSSEphemeris other) {
            return GNSSEphemerisMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        #endregion

        #endregion
    }
}
