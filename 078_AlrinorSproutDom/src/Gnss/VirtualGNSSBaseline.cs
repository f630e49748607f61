namespace Alrinor.Sprout.Dom.Gnss {
    using System;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    
    
    /// <summary>
    /// Class representing a GNSS base line.
    /// </summary>
    [SerializableAttribute()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(GNSSBaselineMetadata))]
    public class VirtualGNSSBaseline : GNSSMeasurement, IGNSSBaseline, IEquatable<VirtualGNSSBaseline> {
        
        private static EqualsBuilder<VirtualGNSSBaseline> EqualsBuilder;
        
        private static HashCodeBuilder<VirtualGNSSBaseline> HashCodeBuilder;
        
        [DataMemberAttribute(Name = "ot")]
        private TimeSpan occupationTime;
        
        [DataMemberAttribute(Name = "DOP")]
        private IGNSSDOP dOP;
        
        [DataMemberAttribute(Name = "I")]
        private IGNSSDOP minDOP;
        
        [DataMemberAttribute(Name = "A")]
        private IGNSSDOP maxDOP;
        
        [DataMemberAttribute(Name = "V")]
        private IGNSSVelocity velocity;
        
        [DataMemberAttribute(Name = "gpssvi")]
        private IGNSSSvInfo gpsSvInfo;
        
        [DataMemberAttribute(Name = "glosvi")]
        private IGNSSSvInfo glonassSvInfo;
        
        [DataMemberAttribute(Name = "galsvi")]
        private IGNSSSvInfo galileoSvInfo;
        
        [DataMemberAttribute(Name = "beisvi")]
        private IGNSSSvInfo beidouSvInfo;
        
        [DataMemberAttribute(Name = "qzsvi")]
        private IGNSSSvInfo qzssSvInfo;
        
        static VirtualGNSSBaseline() {
            EqualsBuilder = new EqualsBuilder<VirtualGNSSBaseline>().Include((a) => a.OccupationTime).Compile();
            HashCodeBuilder = new HashCodeBuilder<VirtualGNSSBaseline>().Include((a) => a.OccupationTime).Compile();
        }
        
        public VirtualGNSSBaseline(IGNSSBaseline other) {
            if ((other == null)) {
                throw new ArgumentNullException("other");
            }
            GNSSBaseline.Copy(other, this);
        }
        
        /// <summary>
        /// Initializes an empty instance of the <see cref="VirtualGNSSBaseline"/> class.
        /// </summary>
        public VirtualGNSSBaseline() {
        }
        
        /// <summary>
        /// Creates a new instance of the <see cref="VirtualGNSSBaseline"/> class by cloning the specified instance.
        /// </summary>
        public VirtualGNSSBaseline(VirtualGNSSBaseline other) {
            CloneFrom(other);
        }
        
        public TimeSpan OccupationTime {
            get {
                return occupationTime;
            }
            set {
                this.ThrowIfReadOnly();
                occupationTime = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the 2/4 and 3D Dilution-Of-Precision (DOPS) of the GNSS Measurement.
        /// </summary>
        public IGNSSDOP DOP {
            get {
                return dOP;
            }
            set {
                this.ThrowIfReadOnly();
                dOP = value;
            }
        }
        
        public IGNSSDOP MinDOP {
            get {
                return minDOP;
            }
            set {
                this.ThrowIfReadOnly();
                minDOP = value;
            }
        }
        
        public IGNSSDOP MaxDOP {
            get {
                return maxDOP;
            }
            set {
                this.ThrowIfReadOnly();
                maxDOP = value;
            }
        }
        
        public IGNSSVelocity Velocity {
            get {
                return velocity;
            }
            set {
                this.ThrowIfReadOnly();
                velocity = value;
            }
        }
        
        public IGNSSSvInfo GpsSvInfo {
            get {
                return gpsSvInfo;
            }
            set {
                this.ThrowIfReadOnly();
                gpsSvInfo = value;
            }
        }
        
        public IGNSSSvInfo GlonassSvInfo {
            get {
                return glonassSvInfo;
            }
            set {
                this.ThrowIfReadOnly();
                glonassSvInfo = value;
            }
        }
        
        public IGNSSSvInfo GalileoSvInfo {
            get {
                return galileoSvInfo;
            }
            set {
                this.ThrowIfReadOnly();
                galileoSvInfo = value;
            }
        }
        
        public IGNSSSvInfo BeidouSvInfo {
            get {
                return beidouSvInfo;
            }
            set {
                this.ThrowIfReadOnly();
                beidouSvInfo = value;
            }
        }
        
        public IGNSSSvInfo QzssSvInfo {
            get {
                return qzssSvInfo;
            }
            set {
                this.ThrowIfReadOnly();
                qzssSvInfo = value;
            }
        }
        
        public override bool Equals(object obj) {
            return this.Equals((obj as VirtualGNSSBaseline));
        }
        
        public bool Equals(VirtualGNSSBaseline other) {
            if (base.Equals(other)) {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }
        
        public bool Equals(IGNSSBaseline other) {
            return GNSSBaselineMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Gets a hash code based on the domain properties.
        /// </summary>
        /// <returns>Hash code of this <see cref="VirtualGNSSBaseline"/>.</returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        /// <summary>
        /// Changes this instance to be read-only and returns it.
        /// </summary>
        /// <returns>This instance (for tail recursion).</returns>
        public VirtualGNSSBaseline AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Changes this instance to be constant and returns it.
        /// </summary>
        /// <returns>This instance (for tail recursion).</returns>
        public VirtualGNSSBaseline AsConstant() {
            this.MakeConstant();
            return this;
        }
    }
}
