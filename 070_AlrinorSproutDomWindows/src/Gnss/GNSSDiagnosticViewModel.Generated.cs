namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using Alrinor.Sprout.Dom.Gnss;
    using System;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// The view model for the GNSSDiagnostic object. This view model is a read-only wrapper for the <see cref="Alrinor.Sprout.Dom.Gnss.GNSSDiagnostic" />.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Gnss.GNSSDiagnosticMetadata))]
    public class GNSSDiagnosticViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Gnss.IGNSSDiagnostic
    {
        
        private System.DateTime created;
        
        private double internalBatteryLevelA;
        
        private double internalBatteryLevelB;
        
        private double externalBatteryLevelA;
        
        private double externalBatteryLevelB;
        
        private double systemBatteryLevel;
        
        private double sensorTemperature;
        
        private long bytesUsed;
        
        private long bytesFree;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSDiagnosticViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The GNSSDiagnostic object.</param>
        public GNSSDiagnosticViewModel(Alrinor.Sprout.Dom.Gnss.GNSSDiagnostic boxedObject) : 
                this()
        {
            if ((boxedObject == null))
            {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSDiagnosticViewModel"/> class.
        /// </summary>
        /// <remarks>
        /// This constructor is protected because the object in only supposed to be constructed
        /// internally (e.g. for special designers and also for derived view models).
        /// </remarks>
        protected GNSSDiagnosticViewModel()
        {
            this.internalBatteryLevelA = System.Double.NaN;
            this.internalBatteryLevelB = System.Double.NaN;
            this.externalBatteryLevelA = System.Double.NaN;
            this.externalBatteryLevelB = System.Double.NaN;
            this.systemBatteryLevel = System.Double.NaN;
            this.sensorTemperature = System.Double.NaN;
        }
        
        /// <summary>
        /// Gets the created.
        /// </summary>
        /// <value>
        /// The created.
        /// </value>
        public System.DateTime Created
        {
            get
            {
                return this.created;
            }
            set
            {
                if (object.Equals(value, this.created))
                {
                    return;
                }
                this.created = value;
                this.RaisePropertyChangedEvent("Created");
            }
        }
        
        /// <summary>
        /// Gets the internalBatteryLevelA.
        /// </summary>
        /// <value>
        /// The internalBatteryLevelA.
        /// </value>
        public double InternalBatteryLevelA
        {
            get
            {
                return this.internalBatteryLevelA;
            }
            set
            {
                if (object.Equals(value, this.internalBatteryLevelA))
                {
                    return;
                }
                this.internalBatteryLevelA = value;
                this.RaisePropertyChangedEvent("InternalBatteryLevelA");
            }
        }
        
        /// <summary>
        /// Gets the internalBatteryLevelB.
        /// </summary>
        /// <value>
        /// The internalBatteryLevelB.
        /// </value>
        public double InternalBatteryLevelB
        {
            get
            {
                return this.internalBatteryLevelB;
            }
            set
            {
                if (object.Equals(value, this.internalBatteryLevelB))
                {
                    return;
                }
                this.internalBatteryLevelB = value;
                this.RaisePropertyChangedEvent("InternalBatteryLevelB");
            }
        }
        
        /// <summary>
        /// Gets the externalBatteryLevelA.
        /// </summary>
        /// <value>
        /// The externalBatteryLevelA.
        /// </value>
        public double ExternalBatteryLevelA
        {
            get
            {
                return this.externalBatteryLevelA;
            }
            set
            {
                if (object.Equals(value, this.externalBatteryLevelA))
                {
                    return;
                }
                this.externalBatteryLevelA = value;
                this.RaisePropertyChangedEvent("ExternalBatteryLevelA");
            }
        }
        
        /// <summary>
        /// Gets the externalBatteryLevelB.
        /// </summary>
        /// <value>
        /// The externalBatteryLevelB.
        /// </value>
        public double ExternalBatteryLevelB
        {
            get
            {
                return this.externalBatteryLevelB;
            }
            set
            {
                if (object.Equals(value, this.externalBatteryLevelB))
                {
                    return;
                }
                this.externalBatteryLevelB = value;
                this.RaisePropertyChangedEvent("ExternalBatteryLevelB");
            }
        }
        
        /// <summary>
        /// Gets the systemBatteryLevel.
        /// </summary>
        /// <value>
        /// The systemBatteryLevel.
        /// </value>
        public double SystemBatteryLevel
        {
            get
            {
                return this.systemBatteryLevel;
            }
            set
            {
                if (object.Equals(value, this.systemBatteryLevel))
                {
                    return;
                }
                this.systemBatteryLevel = value;
                this.RaisePropertyChangedEvent("SystemBatteryLevel");
            }
        }
        
        /// <summary>
        /// Gets the sensorTemperature.
        /// </summary>
        /// <value>
        /// The sensorTemperature.
        /// </value>
        public double SensorTemperature
        {
            get
            {
                return this.sensorTemperature;
            }
            set
            {
                if (object.Equals(value, this.sensorTemperature))
                {
                    return;
                }
                this.sensorTemperature = value;
                this.RaisePropertyChangedEvent("SensorTemperature");
            }
        }
        
        /// <summary>
        /// Gets the bytesUsed.
        /// </summary>
        /// <value>
        /// The bytesUsed.
        /// </value>
        public long BytesUsed
        {
            get
            {
                return this.bytesUsed;
            }
            set
            {
                if (object.Equals(value, this.bytesUsed))
                {
                    return;
                }
                this.bytesUsed = value;
                this.RaisePropertyChangedEvent("BytesUsed");
            }
        }
        
        /// <summary>
        /// Gets the bytesFree.
        /// </summary>
        /// <value>
        /// The bytesFree.
        /// </value>
        public long BytesFree
        {
            get
            {
                return this.bytesFree;
            }
            set
            {
                if (object.Equals(value, this.bytesFree))
                {
                    return;
                }
                this.bytesFree = value;
                this.RaisePropertyChangedEvent("BytesFree");
            }
        }
        
        /// <summary>
        /// Returns true if this instance is equal to the other instance.
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGNSSDiagnostic other)
        {
            return GNSSDiagnosticMetadata.AreEqual(this, other);
        }
    }
}
