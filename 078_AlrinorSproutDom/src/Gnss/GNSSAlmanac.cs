using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [MetadataType(typeof(GNSSAlmanacMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract partial class GNSSAlmanac : DomainObject, IGNSSAlmanac, IMetadataProvider, IEquatable<IGNSSAlmanac>, IEquatable<GNSSAlmanac>
    {
        #region Equality members

        private static readonly EqualsBuilder<GNSSAlmanac> EqualsBuilder;
        private static readonly HashCodeBuilder<GNSSAlmanac> HashCodeBuilder;

        static GNSSAlmanac() {
            HashCodeBuilder =
            new HashCodeBuilder<GNSSAlmanac>()
            .Include(obj => obj.SvId)
            .Include(obj => obj.WN)
            .Include(obj => obj.Toa)
            .Include(obj => obj.Health)
            .Include(obj => obj.M0)
            .Include(obj => obj.Eccentricity)
            .Include(obj => obj.SqrtA)
            .Include(obj => obj.Omega0)
            .Include(obj => obj.OmegaDot)
            .Include(obj => obj.ArgPerigee)
            .Include(obj => obj.I0)
            .Include(obj => obj.Af0)
            .Include(obj => obj.Af1)
            .Compile()
            ;

            EqualsBuilder =
            new EqualsBuilder<GNSSAlmanac>()
            .Include(obj => obj.SvId)
            .Include(obj => obj.WN)
            .Include(obj => obj.Toa)
            .Include(obj => obj.Health)
            .Include(obj => obj.M0)
            .Include(obj => obj.Eccentricity)
            .Include(obj => obj.SqrtA)
            .Include(obj => obj.Omega0)
            .Include(obj => obj.OmegaDot)
            .Include(obj => obj.ArgPerigee)
            .Include(obj => obj.I0)
            .Include(obj => obj.Af0)
            .Include(obj => obj.Af1)
            .Compile()
            ;
        }
        #endregion

        #region Protected constructor methods

        protected GNSSAlmanac() {
            this.m0 = Double.NaN;
            this.eccentricity = Double.NaN;
            this.sqrtA = Double.NaN;
            this.omega0 = Double.NaN;
            this.omegaDot = Double.NaN;
            this.argPerigee = Double.NaN;
            this.i0 = Double.NaN;
            this.af0 = Double.NaN;
            this.af1 = Double.NaN;
        }

        protected GNSSAlmanac(GNSSAlmanac other) {
            this.m0 = Double.NaN;
            this.eccentricity = Double.NaN;
            this.sqrtA = Double.NaN;
            this.omega0 = Double.NaN;
            this.omegaDot = Double.NaN;
            this.argPerigee = Double.NaN;
            this.i0 = Double.NaN;
            this.af0 = Double.NaN;
            this.af1 = Double.NaN;
            this.CloneFrom(other);
        }
        #endregion

        #region Data members

        /// <summary>
        /// GNSS SvId
        /// </summary>
        [DataMember(Name = "sid")]
        private byte svId;
        /// <summary>
        /// GNSS Week Number
        /// </summary>
        [DataMember(Name = "wn")]
        private ushort wN;
        /// <summary>
        /// Time of Applicability
        /// </summary>
        [DataMember(Name = "toa")]
        private uint toa;
        /// <summary>
        /// GNSS Health
        /// </summary>
        [DataMember(Name = "hlth")]
        private ushort health;
        /// <summary>
        /// Mean Anomaly of Reference Time (rad)
        /// </summary>
        [DataMember(Name = "m0")]
        private double m0;
        /// <summary>
        /// Eccentricity
        /// </summary>
        [DataMember(Name = "ecc")]
        private double eccentricity;
        /// <summary>
        /// Sq Root of Semi-Major Axis
        /// </summary>
        [DataMember(Name = "sa")]
        private double sqrtA;
        /// <summary>
        /// Longitude of Ascending Node at Reference Time (rad)
        /// </summary>
        [DataMember(Name = "o0")]
        private double omega0;
        /// <summary>
        /// Rate of Right Ascension (rad/sec)
        /// </summary>
        [DataMember(Name = "od")]
        private double omegaDot;
        /// <summary>
        /// Argument of Perigee
        /// </summary>
        [DataMember(Name = "ap")]
        private double argPerigee;
        /// <summary>
        /// Inclination Angle at Reference Time (rad)
        /// </summary>
        [DataMember(Name = "i0")]
        private double i0;
        /// <summary>
        /// Zeroth Order Clock Correction (sec)
        /// </summary>
        [DataMember(Name = "af0")]
        private double af0;
        /// <summary>
        /// First Order Clock Correction (sec/sec)
        /// </summary>
        [DataMember(Name = "af1")]
        private double af1;
        #endregion

        #region Data properties

        public byte SvId {
            get { return this.svId; }
            set {
                this.ThrowIfReadOnly();
                this.svId = value;
            }
        }

        public ushort WN {
            get { return this.wN; }
            set {
                this.ThrowIfReadOnly();
                this.wN = value;
            }
        }

        public uint Toa {
            get { return this.toa; }
            set {
                this.ThrowIfReadOnly();
                this.toa = value;
            }
        }

        public ushort Health {
            get { return this.health; }
            set {
                this.ThrowIfReadOnly();
                this.health = value;
            }
        }

        public double M0 {
            get { return this.m0; }
            set {
                this.ThrowIfReadOnly();
                this.m0 = value;
            }
        }

        public double Eccentricity {
            get { return this.eccentricity; }
            set {
                this.ThrowIfReadOnly();
                this.eccentricity = value;
            }
        }

        public double SqrtA {
            get { return this.sqrtA; }
            set {
                this.ThrowIfReadOnly();
                this.sqrtA = value;
            }
        }

        public double Omega0 {
            get { return this.omega0; }
            set {
                this.ThrowIfReadOnly();
                this.omega0 = value;
            }
        }

        public double OmegaDot {
            get { return this.omegaDot; }
            set {
                this.ThrowIfReadOnly();
                this.omegaDot = value;
            }
        }

        public double ArgPerigee {
            get { return this.argPerigee; }
            set {
                this.ThrowIfReadOnly();
                this.argPerigee = value;
            }
        }

        public double I0 {
            get { return this.i0; }
            set {
                this.ThrowIfReadOnly();
                this.i0 = value;
            }
        }

        public double Af0 {
            get { return this.af0; }
            set {
                this.ThrowIfReadOnly();
                this.af0 = value;
            }
        }

        public double Af1 {
            get { return this.af1; }
            set {
                this.ThrowIfReadOnly();
                this.af1 = value;
            }
        }

        #endregion

        #region IEquatable implementation

        public bool Equals(GNSSAlmanac other) {
            return other != null && this.GetType() == other.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj) {
            return this.Equals(obj as GNSSAlmanac);
        }

        public bool Equals(IGNSSAlmanac other) {
            return GNSSAlmanacMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        #endregion

        }
}
