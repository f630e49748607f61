#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Gnss {
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Class GNSSPreciseEphemeris.
    /// Implements the <see cref="Alrinor.Sprout.Model.DomainObject" />
    /// Implements the <see cref="Alrinor.Sprout.Dom.Gnss.IGNSSPreciseEphemeris" />
    /// Implements the <see cref="System.IEquatable{IGNSSPreciseEphemeris}" />
    /// Implements the <see cref="System.IEquatable{GNSSPreciseEphemeris}" />
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Model.DomainObject" />
    /// <seealso cref="Alrinor.Sprout.Dom.Gnss.IGNSSPreciseEphemeris" />
    /// <seealso cref="System.IEquatable{IGNSSPreciseEphemeris}" />
    /// <seealso cref="System.IEquatable{GNSSPreciseEphemeris}" />
    [MetadataType (typeof (GNSSPreciseEphemerisMetadata))]
    [GeneratedCode ("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class GNSSPreciseEphemeris : DomainObject, IGNSSPreciseEphemeris, IMetadataProvider, System.IEquatable<IGNSSPreciseEphemeris>, System.IEquatable<GNSSPreciseEphemeris> {
        
        private static readonly EqualsBuilder<GNSSPreciseEphemeris> EqualsBuilder;
        private static readonly HashCodeBuilder<GNSSPreciseEphemeris> HashCodeBuilder;
        
        /// <summary>
        /// The satellite identifier field to store values in.
        /// </summary>
        [DataMember(Name = "sid")]
        private GNSSSatelliteId satelliteId;
        
        /// <summary>
        /// The source field to store values in.
        /// </summary>
        [DataMember(Name = "es")]
        private EphemerisSource source;
        
        /// <summary>
        /// The w n field to store values in.
        /// </summary>
        [DataMember(Name = "wn")]
        private ushort wN;
        
        /// <summary>
        /// The toe field to store values in.
        /// </summary>
        [DataMember(Name = "toe")]
        private uint toe;
        
        /// <summary>
        /// The x field to store values in.
        /// </summary>
        [DataMember(Name = "x")]
        private double x;
        
        /// <summary>
        /// The y field to store values in.
        /// </summary>
        [DataMember(Name = "y")]
        private double y;
        
        /// <summary>
        /// The z field to store values in.
        /// </summary>
        [DataMember(Name = "z")]
        private double z;
        
        /// <summary>
        /// The clock error field to store values in.
        /// </summary>
        [DataMember(Name = "ce")]
        private double clockError;

        #region Constructors
        
        static GNSSPreciseEphemeris() {
            EqualsBuilder = new EqualsBuilder<GNSSPreciseEphemeris>()
                .Include(e => e.SatelliteId)
                .Include(e => e.Source)
                .Include(e => e.WN)
                .Include(e => e.Toe)
                .Include(e => e.X)
                .Include(e => e.Y)
                .Include(e => e.Z)
                .Include(e => e.ClockError)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<GNSSPreciseEphemeris>()
                .Include(e => e.SatelliteId)
                .Include(e => e.Source)
                .Include(e => e.WN)
                .Include(e => e.Toe)
                .Include(e => e.X)
                .Include(e => e.Y)
                .Include(e => e.Z)
                .Include(e => e.ClockError)
                .Compile();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSPreciseEphemeris" /> class.
        /// </summary>
        public GNSSPreciseEphemeris() {
            this.x = double.NaN;
            this.y = double.NaN;
            this.z = double.NaN;
            this.clockError = double.NaN;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSPreciseEphemeris" /> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public GNSSPreciseEphemeris(GNSSPreciseEphemeris other) {
            this.x = double.NaN;
            this.y = double.NaN;
            this.z = double.NaN;
            this.clockError = double.NaN;
            this.CloneFrom(other);
        }
        #endregion
        

        /// <summary>
        /// Gets or sets the SatelliteId.
        /// </summary>
        /// <value>The SatelliteId.</value>
        public GNSSSatelliteId SatelliteId {
            get { 
                return this.satelliteId;
            }
            set {
                this.ThrowIfReadOnly();
                this.satelliteId = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Source.
        /// </summary>
        /// <value>The Source.</value>
        public EphemerisSource Source {
            get { 
                return this.source;
            }
            set {
                this.ThrowIfReadOnly();
                this.source = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the WN.
        /// </summary>
        /// <value>The WN.</value>
        public ushort WN {
            get { 
                return this.wN;
            }
            set {
                this.ThrowIfReadOnly();
                this.wN = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Toe.
        /// </summary>
        /// <value>The Toe.</value>
        public uint Toe {
            get { 
                return this.toe;
            }
            set {
                this.ThrowIfReadOnly();
                this.toe = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        /// <value>The X.</value>
        public double X {
            get { 
                return this.x;
            }
            set {
                this.ThrowIfReadOnly();
                this.x = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        /// <value>The Y.</value>
        public double Y {
            get { 
                return this.y;
            }
            set {
                this.ThrowIfReadOnly();
                this.y = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Z.
        /// </summary>
        /// <value>The Z.</value>
        public double Z {
            get { 
                return this.z;
            }
            set {
                this.ThrowIfReadOnly();
                this.z = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the ClockError.
        /// </summary>
        /// <value>The ClockError.</value>
        public double ClockError {
            get { 
                return this.clockError;
            }
            set {
                this.ThrowIfReadOnly();
                this.clockError = value;
            }
        }

        #region IEquatable implementation
        /// <summary>
        /// Determines whether the specified <see paramref="other" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified <see paramref="other" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(GNSSPreciseEphemeris other) {
            if (other == null) {
                return false;
            }
            if (this.GetType() != other.GetType()) {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Determines whether the specified <see paramref="obj" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if the specified <see paramref="obj" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as GNSSPreciseEphemeris);
        }
        #endregion

        #region IGNSSPreciseEphemeris members
        /// <summary>
        /// Compares to another IGNSSPreciseEphemeris in a class-specific way optimized for the GNSS precise ephemeris metadata.<br/>
        /// </summary>
        /// <returns><c>true</c> if equal.</returns>
        public bool Equals(IGNSSPreciseEphemeris other) {
            return GNSSPreciseEphemerisMetadata.AreEqual(this, other);
        }
        #endregion
        
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        #region AsReadOnly, AsConstant, and CreateWritableClone methods
        
        /// <summary>
        /// Returns a read-only version of this object.
        /// </summary>
        /// <returns>A read-only version of this object.</returns>
        public GNSSPreciseEphemeris AsReadOnly() {
          this.MakeReadOnly();
          return this;
        }
        
        /// <summary>
        /// Turns this object into a constant.
        /// </summary>
        /// <returns>The current instance viewed as a constant.</returns>
        public GNSSPreciseEphemeris AsConstant() {
          this.MakeConstant();
          return this;
        }
        
        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        /// <returns>A writable clone of this instance.</returns>
        public GNSSPreciseEphemeris CreateWritableClone() {
            return new GNSSPreciseEphemeris(this);
        }
        #endregion
    }
}
