namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TiltSensorMetadata))]
    public class TiltSensorViewModel : SproutDomainViewModel, ITiltSensor
    {
        private System.DateTime created;
        private GPSTime epoch;
        private System.String serialNumber;
        private System.Double sensorTemperature;
        private System.Double northTilt;
        private System.Double eastTilt;

        #region Constructors

        public TiltSensorViewModel(TiltSensor boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new System.ArgumentNullException(nameof(boxedObject));
            BoxedObject = boxedObject;
        }

        protected TiltSensorViewModel()
        {
            this.sensorTemperature = double.NaN;
            this.northTilt = double.NaN;
            this.eastTilt = double.NaN;
        }

        #endregion
        #region Properties

        public System.DateTime Created
        {
            get
            {
                return created;
            }

            set
            {
                if (!object.Equals(value, created))
                {
                    created = value;
                    base.RaisePropertyChangedEvent("Created");
                }
            }
        }

        public GPSTime Epoch
        {
            get
            {
                return epoch;
            }

            set
            {
                if (!object.Equals(value, this.epoch))
                {
                    this.epoch = value;
                    base.RaisePropertyChangedEvent("Epoch");
                }
            }
        }

        public System.String SerialNumber
        {
            get
            {
                return serialNumber;
            }

            set
            {
                if (!object.Equals(value, serialNumber))
                {
                    serialNumber = value;
                    base.RaisePropertyChangedEvent("SerialNumber");
                }
            }
        }

        public System.Double SensorTemperature
        {
            get
            {
                return sensorTemperature;
            }

            set
            {
                if (!object.Equals(value, sensorTemperature))
                {
                    sensorTemperature = value;
                    base.RaisePropertyChangedEvent("SensorTemperature");
                }
            }
        }

        public System.Double NorthTilt
        {
            get
            {
                return northTilt;
            }

            set
            {
                if (!object.Equals((object)value, northTilt))
                {
                    northTilt = value;
                    base.RaisePropertyChangedEvent("NorthTilt");
                }
            }
        }

        public System.Double EastTilt
        {
            get
            {
                return eastTilt;
            }

            set
            {
                if (!object.Equals(value, eastTilt))
                {
                    this.eastTilt = value;
                    base.RaisePropertyChangedEvent("EastTilt");
                }
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Determines whether the specified <see cref="ITiltSensor"/> 
        /// is equal to the current <see cref="TiltSensorViewModel"/>.
        /// </summary>
        /// <param name="other">The other <see cref="ITiltSensor"/> to compare 
        /// with the current <see cref="TiltSensorViewModel"/>.</param>
        /// <returns><c>true</c> if the parameter and the current 
        /// <see cref="TiltSensorViewModel"/> are both null or both valid 
        /// instances and equal to each other; otherwise, 
        /// <c>false</c>.</returns>
        public bool Equals(ITiltSensor other)
        {
            return TiltSensorMetadata.AreEqual(this, other);
        }

        #endregion
    }
}
