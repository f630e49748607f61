namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using Alrinor.Sprout.Dom.Gnss;
    using System;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// The view model for the GNSSAntennaFrequencyCalibration object. This view model is a read-only wrapper for the <see cref="Alrinor.Sprout.Dom.Gnss.GNSSAntennaFrequencyCalibration" />.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Gnss.GNSSAntennaFrequencyCalibrationMetadata))]
    public class GNSSAntennaFrequencyCalibrationViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Gnss.IGNSSAntennaFrequencyCalibration
    {
        
        private double north;
        
        private double east;
        
        private double up;
        
        private double[,] corrections;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaFrequencyCalibrationViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">The GNSSAntennaFrequencyCalibration object.</param>
        public GNSSAntennaFrequencyCalibrationViewModel(Alrinor.Sprout.Dom.Gnss.GNSSAntennaFrequencyCalibration boxedObject) : 
                this()
        {
            if ((boxedObject == null))
            {
                throw new System.ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaFrequencyCalibrationViewModel"/> class.
        /// </summary>
        /// <remarks>
        /// This constructor is protected because the object in only supposed to be constructed
        /// internally (e.g. for special designers and also for derived view models).
        /// </remarks>
        protected GNSSAntennaFrequencyCalibrationViewModel()
        {
            this.north = System.Double.NaN;
            this.east = System.Double.NaN;
            this.up = System.Double.NaN;
        }
        
        /// <summary>
        /// Gets the north.
        /// </summary>
        /// <value>
        /// The north.
        /// </value>
        public double North
        {
            get
            {
                return this.north;
            }
            set
            {
                if (object.Equals(value, this.north))
                {
                    return;
                }
                this.north = value;
                this.RaisePropertyChangedEvent("North");
            }
        }
        
        /// <summary>
        /// Gets the east.
        /// </summary>
        /// <value>
        /// The east.
        /// </value>
        public double East
        {
            get
            {
                return this.east;
            }
            set
            {
                if (object.Equals(value, this.east))
                {
                    return;
                }
                this.east = value;
                this.RaisePropertyChangedEvent("East");
            }
        }
        
        /// <summary>
        /// Gets the up.
        /// </summary>
        /// <value>
        /// The up.
        /// </value>
        public double Up
        {
            get
            {
                return this.up;
            }
            set
            {
                if (object.Equals(value, this.up))
                {
                    return;
                }
                this.up = value;
                this.RaisePropertyChangedEvent("Up");
            }
        }
        
        /// <summary>
        /// Gets the corrections.
        /// </summary>
        /// <value>
        /// The corrections.
        /// </value>
        public double[,] Corrections
        {
            get
            {
                return this.corrections;
            }
            set
            {
                if (object.Equals(value, this.corrections))
                {
                    return;
                }
                this.corrections = value;
                this.RaisePropertyChangedEvent("Corrections");
            }
        }
        
        /// <summary>
        /// Returns true if this instance is equal to the other instance.
        /// </summary>
        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGNSSAntennaFrequencyCalibration other)
        {
            return GNSSAntennaFrequencyCalibrationMetadata.AreEqual(this, other);
        }
    }
}
