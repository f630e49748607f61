using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [SuppressMessage("AdaptiveCode.Metrics", "AC0010:MethodInvocationsLimit", Justification = "Checked")]
    [MetadataType(typeof(GNSSDiagnosticMetadata))]
    public sealed class GNSSDiagnostic : DomainObject, IGNSSDiagnostic, IMetadataProvider, IEquatable<IGNSSDiagnostic>, IEquatable<GNSSDiagnostic>
    {
        private static EqualsBuilder<GNSSDiagnostic> EqualsBuilder;
        
        private static HashCodeBuilder<GNSSDiagnostic> HashCodeBuilder;
        
        /// <summary>The timestamp of when the diagnostics were retrieved from the instrument.</summary>
        [DataMember(Name = "dt")]
        private DateTime created;
        
        /// <summary>The voltage level of the primary battery.</summary>
        [DataMember(Name = "ibla")]
        private Double internalBatteryLevelA;
        
        /// <summary>The voltage level of the secondary battery if available.</summary>
        [DataMember(Name = "iblb")]
        private Double internalBatteryLevelB;
        
        /// <summary>The voltage level of the primary external battery if available.</summary>
        [DataMember(Name = "ebla")]
        private Double externalBatteryLevelA;
        
        /// <summary>The voltage level of the secondary external battery if available.</summary>
        [DataMember(Name = "eblb")]
        private Double externalBatteryLevelB;
        
        [DataMember(Name = "sbl")]
        private Double systemBatteryLevel;
        
        /// <summary>The sensor temperature.</summary>
        [DataMember(Name = "st")]
        private Double sensorTemperature;
        
        /// <summary>The number of bytes of disk space that are used.</summary>
        [DataMember(Name = "bu")]
        private Int64 bytesUsed;
        
        /// <summary>The number of bytes of disk space that are available.</summary>
        [DataMember(Name = "bf")]
        private Int64 bytesFree;
        
        public GNSSDiagnostic()
        {
            this.internalBatteryLevelA = Double.NaN;
            this.internalBatteryLevelB = Double.NaN;
            this.externalBatteryLevelA = Double.NaN;
            this.externalBatteryLevelB = Double.NaN;
            this.systemBatteryLevel = Double.NaN;
            this.sensorTemperature = Double.NaN;
        }
        
        public GNSSDiagnostic(GNSSDiagnostic other)
        {
            this.internalBatteryLevelA = Double.NaN;
            this.internalBatteryLevelB = Double.NaN;
            this.externalBatteryLevelA = Double.NaN;
            this.externalBatteryLevelB = Double.NaN;
            this.systemBatteryLevel = Double.NaN;
            this.sensorTemperature = Double.NaN;
            
            this.CloneFrom(other);
        }
        
        public DateTime Created
        {
            get
            {
                return this.created;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.created = value;
                }
            }
        }
        
        public Double InternalBatteryLevelA
        {
            get
            {
                return this.internalBatteryLevelA;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.internalBatteryLevelA = value;
                }
            }
        }
        
        public Double InternalBatteryLevelB
        {
            get
            {
                return this.internalBatteryLevelB;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.internalBatteryLevelB = value;
                }
            }
        }
        
        public Double ExternalBatteryLevelA
        {
            get
            {
                return this.externalBatteryLevelA;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.externalBatteryLevelA = value;
                }
            }
        }
        
        public Double ExternalBatteryLevelB
        {
            get
            {
                return this.externalBatteryLevelB;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.externalBatteryLevelB = value;
                }
            }
        }
        
        public Double SystemBatteryLevel
        {
            get
            {
                return this.systemBatteryLevel;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.systemBatteryLevel = value;
                }
            }
        }
        
        public Double SensorTemperature
        {
            get
            {
                return this.sensorTemperature;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.sensorTemperature = value;
                }
            }
        }
        
        public Int64 BytesUsed
        {
            get
            {
                return this.bytesUsed;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.bytesUsed = value;
                }
            }
        }
        
        public Int64 BytesFree
        {
            get
            {
                return this.bytesFree;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                    this.bytesFree = value;
                }
            }
        }
        
        public bool Equals(GNSSDiagnostic other)
        {
            if ((object)other == null)
            {
                return false;
            }
            if (other.GetType() != this.GetType())
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSDiagnostic);
        }
        
        public bool Equals(IGNSSDiagnostic other)
        {
            return GNSSDiagnosticMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        
        public GNSSDiagnostic AsReadOnly()
        {
            {
                this.MakeReadOnly();
            }
            return this;
        }
        
        public GNSSDiagnostic AsConstant()
        {
            {
                this.MakeConstant();
            }
            return this;
        }
        
        public GNSSDiagnostic CreateWritableClone()
        {
            return new GNSSDiagnostic(this);
        }
    }
}
