using System;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Windows.Gnss {
    /// <summary>
    /// A glonass almanac viewmodel implementing one-to-one data mapping.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GlonassAlmanacMetadata))]
    public class GlonassAlmanacViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Gnss.IGlonassAlmanac, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<IGlonassAlmanac> {
        
        private byte slotId;
        
        private ushort wN;
        
        private uint toa;
        
        private ushort health;
        
        private byte transSlotId;
        
        private sbyte freqNumber;
        
        private byte satType;
        
        private ushort nT;
        
        private double tlambdaN;
        
        private double lambdaN;
        
        private double deltaI;
        
        private double eccentricity;
        
        private double argPerigee;
        
        private double deltaT;
        
        private double deltaTD;
        
        private double tau;
        
        #region Constructors
        
        public GlonassAlmanacViewModel(Alrinor.Sprout.Dom.Gnss.GlonassAlmanac boxedObject) : 
                this() {
            if ((boxedObject == null)) {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Only directly used when deserializing.
        /// </summary>
        protected GlonassAlmanacViewModel() {
            // initialize nullable members
            this.tlambdaN = global::System.Double.NaN;
            this.lambdaN = global::System.Double.NaN;
            this.deltaI = global::System.Double.NaN;
            this.eccentricity = global::System.Double.NaN;
            this.argPerigee = global::System.Double.NaN;
            this.deltaT = global::System.Double.NaN;
            this.deltaTD = global::System.Double.NaN;
            this.tau = global::System.Double.NaN;
        }
        
        #endregion

        /// <summary>
        /// Gets or sets the slot ID.
        /// </summary>
        public byte SlotId {
            get {
                return this.slotId;
            }
            set {
                if (object.Equals(value, this.slotId)) {
                    return;
                }
                this.slotId = value;
                RaisePropertyChangedEvent("SlotId");
            }
        }
        
        /// <summary>
        /// Gets or sets the week number.
        /// </summary>
        public ushort WN {
            get {
                return this.wN;
            }
            set {
                if (object.Equals(value, this.wN)) {
                    return;
                }
                this.wN = value;
                RaisePropertyChangedEvent("WN");
            }
        }
        
        /// <summary>
        /// Gets or sets the Time of Applicability.
        /// </summary>
        public uint Toa {
            get {
                return this.toa;
            }
            set {
                if (object.Equals(value, this.toa)) {
                    return;
                }
                this.toa = value;
                RaisePropertyChangedEvent("Toa");
            }
        }
        
        /// <summary>
        /// Gets or sets the healthiness of slot.
        /// </summary>
        public ushort Health {
            get {
                return this.health;
            }
            set {
                if (object.Equals(value, this.health)) {
                    return;
                }
                this.health = value;
                RaisePropertyChangedEvent("Health");
            }
        }
        
        /// <summary>
        /// Gets or sets the translation slot ID.
        /// </summary>
        public byte TransSlotId {
            get {
                return this.transSlotId;
            }
            set {
                if (object.Equals(value, this.transSlotId)) {
                    return;
                }
                this.transSlotId = value;
                RaisePropertyChangedEvent("TransSlotId");
            }
        }
        
        /// <summary>
        /// Gets or sets the frequency band index.
        /// </summary>
        public sbyte FreqNumber {
            get {
                return this.freqNumber;
            }
            set {
                if (object.Equals(value, this.freqNumber)) {
                    return;
                }
                this.freqNumber = value;
                RaisePropertyChangedEvent("FreqNumber");
            }
        }
        
        /// <summary>
        /// Gets or sets the SV designator.
        /// </summary>
        public byte SatType {
            get {
                return this.satType;
            }
            set {
                if (object.Equals(value, this.satType)) {
                    return;
                }
                this.satType = value;
                RaisePropertyChangedEvent("SatType");
            }
        }
        
        /// <summary>
        /// Gets or sets the GLONASS calendar day.
        /// </summary>
        public ushort NT {
            get {
                return this.nT;
            }
            set {
                if (object.Equals(value, this.nT)) {
                    return;
                }
                this.nT = value;
                RaisePropertyChangedEvent("NT");
            }
        }
        
        /// <summary>
        /// Gets or sets the time of the first ascending node passage.
        /// </summary>
        public double TlambdaN {
            get {
                return this.tlambdaN;
            }
            set {
                if (object.Equals(value, this.tlambdaN)) {
                    return;
                }
                this.tlambdaN = value;
                RaisePropertyChangedEvent("TlambdaN");
            }
        }
        
        /// <summary>
        /// Gets or sets the longitude of the first ascending node.
        /// </summary>
        public double LambdaN {
            get {
                return this.lambdaN;
            }
            set {
                if (object.Equals(value, this.lambdaN)) {
                    return;
                }
                this.lambdaN = value;
                RaisePropertyChangedEvent("LambdaN");
            }
        }
        
        /// <summary>
        /// Gets or sets the correction to the nominal inclination of the orbit.
        /// </summary>
        public double DeltaI {
            get {
                return this.deltaI;
            }
            set {
                if (object.Equals(value, this.deltaI)) {
                    return;
                }
                this.deltaI = value;
                RaisePropertyChangedEvent("DeltaI");
            }
        }
        
        /// <summary>
        /// Gets or sets the almanac eccentricity.
        /// </summary>
        public double Eccentricity {
            get {
                return this.eccentricity;
            }
            set {
                if (object.Equals(value, this.eccentricity)) {
                    return;
                }
                this.eccentricity = value;
                RaisePropertyChangedEvent("Eccentricity");
            }
        }
        
        /// <summary>
        /// Gets or sets the argument of perigee.
        /// </summary>
        public double ArgPerigee {
            get {
                return this.argPerigee;
            }
            set {
                if (object.Equals(value, this.argPerigee)) {
                    return;
                }
                this.argPerigee = value;
                RaisePropertyChangedEvent("ArgPerigee");
            }
        }
        
        /// <summary>
        /// Gets or sets the correction to the nominal draconic period.
        /// </summary>
        public double DeltaT {
            get {
                return this.deltaT;
            }
            set {
                if (object.Equals(value, this.deltaT)) {
                    return;
                }
                this.deltaT = value;
                RaisePropertyChangedEvent("DeltaT");
            }
        }
        
        /// <summary>
        /// Gets or sets the rate of change of draconic period.
        /// </summary>
        public double DeltaTD {
            get {
                return this.deltaTD;
            }
            set {
                if (object.Equals(value, this.deltaTD)) {
                    return;
                }
                this.deltaTD = value;
                RaisePropertyChangedEvent("DeltaTD");
            }
        }
        
        /// <summary>
        /// Gets or sets the coarse time correction to the spacecraft.
        /// </summary>
        public double Tau {
            get {
                return this.tau;
            }
            set {
                if (object.Equals(value, this.tau)) {
                    return;
                }
                this.tau = value;
                RaisePropertyChangedEvent("Tau");
            }
        }
        
        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGlonassAlmanac other) {
            return Alrinor.Sprout.Dom.Gnss.GlonassAlmanacMetadata.AreEqual(this, other);
        }
    }
}
