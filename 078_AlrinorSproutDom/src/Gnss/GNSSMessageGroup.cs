using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [MetadataType(typeof(GNSSMessageGroupMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSMessageGroup : Groupable, IGNSSMessageGroup, IEquatable<GNSSMessageGroup>, IEquatable<IGNSSMessageGroup>
    {
        #region Properties

        [DataMember(Name = "GA")]
        private System.Collections.Generic.List<IGpsAlmanac> gpsAlmanac;
        public System.Collections.Generic.List<IGpsAlmanac> GpsAlmanac { get { return this.gpsAlmanac; } set { ThrowIfReadOnly(); this.gpsAlmanac = value; } }

        [DataMember(Name = "GE")]
        private System.Collections.Generic.List<IGpsEphemeris> gpsEphemeris;
        public System.Collections.Generic.List<IGpsEphemeris> GpsEphemeris { get { return this.gpsEphemeris; } set { ThrowIfReadOnly(); this.gpsEphemeris = value; } }

        [DataMember(Name = "GIU")]
        private System.Collections.Generic.List<IGpsIonoUtc> gpsIonoUtc;
        public System.Collections.Generic.List<IGpsIonoUtc> GpsIonoUtc { get { return this.gpsIonoUtc; } set { ThrowIfReadOnly(); this.gpsIonoUtc = value; } }

        [DataMember(Name = "RA")]
        private System.Collections.Generic.List<IGlonassAlmanac> glonassAlmanac;
        public System.Collections.Generic.List<IGlonassAlmanac> GlonassAlmanac { get { return this.glonassAlmanac; } set { ThrowIfReadOnly(); this.glonassAlmanac = value; } }

        [DataMember(Name = "RE")]
        private System.Collections.Generic.List<IGlonassEphemeris> glonassEphemeris;
        public System.Collections.Generic.List<IGlonassEphemeris> GlonassEphemeris { get { return this.glonassEphemeris; } set { ThrowIfReadOnly(); this.glonassEphemeris = value; } }

        [DataMember(Name = "RC")]
        private System.Collections.Generic.List<IGlonassClock> glonassClock;
        public System.Collections.Generic.List<IGlonassClock> GlonassClock { get { return this.glonassClock; } set { ThrowIfReadOnly(); this.glonassClock = value; } }

        [DataMember(Name = "EA")]
        private System.Collections.Generic.List<IGalileoAlmanac> galileoAlmanac;
        public System.Collections.Generic.List<IGalileoAlmanac> GalileoAlmanac { get { return this.galileoAlmanac; } set { ThrowIfReadOnly(); this.galileoAlmanac = value; } }

        [DataMember(Name = "EE")]
        private System.Collections.Generic.List<IGalileoEphemeris> galileoEphemeris;
        public System.Collections.Generic.List<IGalileoEphemeris> GalileoEphemeris { get { return this.galileoEphemeris; } set { ThrowIfReadOnly(); this.galileoEphemeris = value; } }

        [DataMember(Name = "EC")]
        private System.Collections.Generic.List<IGalileoClock> galileoClock;
        public System.Collections.Generic.List<IGalileoClock> GalileoClock { get { return this.galileoClock; } set { ThrowIfReadOnly(); this.galileoClock = value; } }

        [DataMember(Name = "EI")]
        private System.Collections.Generic.List<IGalileoIono> galileoIono;
        public System.Collections.Generic.List<IGalileoIono> GalileoIono { get { return this.galileoIono; } set { ThrowIfReadOnly(); this.galileoIono = value; } }

        [DataMember(Name = "CA")]
        private System.Collections.Generic.List<IBeidouAlmanac> beidouAlmanac;
        public System.Collections.Generic.List<IBeidouAlmanac> BeidouAlmanac { get { return this.beidouAlmanac; } set { ThrowIfReadOnly(); this.beidouAlmanac = value; } }

        [DataMember(Name = "CE")]
        private System.Collections.Generic.List<IBeidouEphemeris> beidouEphemeris;
        public System.Collections.Generic.List<IBeidouEphemeris> BeidouEphemeris { get { return this.beidouEphemeris; } set { ThrowIfReadOnly(); this.beidouEphemeris = value; } }

        [DataMember(Name = "CC")]
        private System.Collections.Generic.List<IBeidouClock> beidouClock;
        public System.Collections.Generic.List<IBeidouClock> BeidouClock { get { return this.beidouClock; } set { ThrowIfReadOnly(); this.beidouClock = value; } }

        [DataMember(Name = "CI")]
        private System.Collections.Generic.List<IBeidouIono> beidouIono;
        public System.Collections.Generic.List<IBeidouIono> BeidouIono { get { return this.beidouIono; } set { ThrowIfReadOnly(); this.beidouIono = value; } }

        [DataMember(Name = "JA")]
        private System.Collections.Generic.List<IQzssAlmanac> qzssAlmanac;
        public System.Collections.Generic.List<IQzssAlmanac> QzssAlmanac { get { return this.qzssAlmanac; } set { ThrowIfReadOnly(); this.qzssAlmanac = value; } }

        [DataMember(Name = "JE")]
        private System.Collections.Generic.List<IQzssEphemeris> qzssEphemeris;
        public System.Collections.Generic.List<IQzssEphemeris> QzssEphemeris { get { return this.qzssEphemeris; } set { ThrowIfReadOnly(); this.qzssEphemeris = value; } }

        [DataMember(Name = "JIU")]
        private System.Collections.Generic.List<IQzssIonoUtc> qzssIonoUtc;
        public System.Collections.Generic.List<IQzssIonoUtc> QzssIonoUtc { get { return this.qzssIonoUtc; } set { ThrowIfReadOnly(); this.qzssIonoUtc = value; } }

        [DataMember(Name = "PE")]
        private System.Collections.Generic.List<IGNSSPreciseEphemeris> preciseEphemeris;
        public System.Collections.Generic.List<IGNSSPreciseEphemeris> PreciseEphemeris { get { return this.preciseEphemeris; } set { ThrowIfReadOnly(); this.preciseEphemeris = value; } }

        [DataMember(Name = "GRIM")]
        private System.Collections.Generic.List<IGNSSGlobalRegionalIonoModel> globalRegionalIonoModels;
        public System.Collections.Generic.List<IGNSSGlobalRegionalIonoModel> GlobalRegionalIonoModels { get { return this.globalRegionalIonoModels; } set { ThrowIfReadOnly(); this.globalRegionalIonoModels = value; } }

        #endregion // Properties

        #region Constructors

        public GNSSMessageGroup()
        {
            ;
        }

        public GNSSMessageGroup(GNSSMessageGroup other)
        {
            CloneFrom(other);
        }

        #endregion // Constructors

        #region IEquatable implementation

        private static EqualsBuilder<GNSSMessageGroup> EqualsBuilder = new EqualsBuilder<GNSSMessageGroup>()
                     .Compile();
        public bool Equals(GNSSMessageGroup other)
        {
            if (base.Equals((Groupable)other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSMessageGroup);
        }

        public bool Equals(IGNSSMessageGroup other)
        {
            return GNSSMessageGroupMetadata.AreEqual(this, other);
        }

        private static HashCodeBuilder<GNSSMessageGroup> HashCodeBuilder = new HashCodeBuilder<GNSSMessageGroup>()
                     .Compile();

        public override int GetHashCode()
        {
            int hashFromBase = base.GetHashCode();
            int hashFromThis = HashCodeBuilder.ComputeHashCode(this, hashFromBase); // We delegate the hash code calculation for this class to the builder
            return hashFromThis;
        }

        #endregion // IEquatable implementation

        #region AsReadOnly and AsConstant implementation

        public GNSSMessageGroup AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public GNSSMessageGroup AsConstant()
        {
            MakeConstant();
            return this;
        }

        public GNSSMessageGroup CreateWritableClone()
        {
            return new GNSSMessageGroup(this);
        }

        #endregion // AsReadOnly and AsConstant implementation
    }
}
