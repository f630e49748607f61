using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows
{
    [MetadataType(typeof(MeteoSensorMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class MeteoSensorViewModel : SproutDomainViewModel, IMeteoSensor, IMetadataProvider, IEquatable<IMeteoSensor>
    {
        public MeteoSensorViewModel(global::Alrinor.Sprout.Dom.MeteoSensor boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        protected MeteoSensorViewModel()
        {
            this.dryTemperature = double.NaN;
            this.wetTemperature = double.NaN;
            this.pressure = double.NaN;
            this.relativeHumidity = double.NaN;
            this.windAzimuth = double.NaN;
            this.windVelocity = double.NaN;
            this.rainIncrement = double.NaN;
            this.hailIncrement = double.NaN;
        }

        private global::System.DateTime created;

        public global::System.DateTime Created
        {
            get
            {
                return this.created;
            }
            set
            {
                if (!object.Equals(value, this.created))
                {
                    this.created = value;
                    this.RaisePropertyChangedEvent("Created");
                }
            }
        }
        private global::Alrinor.Sprout.Math.Units.GPSTime epoch;

        public global::Alrinor.Sprout.Math.Units.GPSTime Epoch
        {
            get
            {
                return this.epoch;
            }
            set
            {
                if (!object.Equals(value, this.epoch))
                {
                    this.epoch = value;
                    this.RaisePropertyChangedEvent("Epoch");
                }
            }
        }
        private string serialNumber;

        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                if (!object.Equals(value, this.serialNumber))
                {
                    this.serialNumber = value;
                    this.RaisePropertyChangedEvent("SerialNumber");
                }
            }
        }
        private double dryTemperature;

        public double DryTemperature
        {
            get
            {
                return this.dryTemperature;
            }
            set
            {
                if (!object.Equals(value, this.dryTemperature))
                {
                    this.dryTemperature = value;
                    this.RaisePropertyChangedEvent("DryTemperature");
                }
            }
        }
        private double wetTemperature;

        public double WetTemperature
        {
            get
            {
                return this.wetTemperature;
            }
            set
            {
                if (!object.Equals(value, this.wetTemperature))
                {
                    this.wetTemperature = value;
                    this.RaisePropertyChangedEvent("WetTemperature");
                }
            }
        }
        private double pressure;

        public double Pressure
        {
            get
            {
                return this.pressure;
            }
            set
            {
                if (!object.Equals(value, this.pressure))
                {
                    this.pressure = value;
                    this.RaisePropertyChangedEvent("Pressure");
                }
            }
        }
        private double relativeHumidity;

        public double RelativeHumidity
        {
            get
            {
                return this.relativeHumidity;
            }
            set
            {
                if (!object.Equals(value, this.relativeHumidity))
                {
                    this.relativeHumidity = value;
                    this.RaisePropertyChangedEvent("RelativeHumidity");
                }
            }
        }
        private double windAzimuth;

        public double WindAzimuth
        {
            get
            {
                return this.windAzimuth;
            }
            set
            {
                if (!object.Equals(value, this.windAzimuth))
                {
                    this.windAzimuth = value;
                    this.RaisePropertyChangedEvent("WindAzimuth");
                }
            }
        }
        private double windVelocity;

        public double WindVelocity
        {
            get
            {
                return this.windVelocity;
            }
            set
            {
                if (!object.Equals(value, this.windVelocity))
                {
                    this.windVelocity = value;
                    this.RaisePropertyChangedEvent("WindVelocity");
                }
            }
        }
        private double rainIncrement;

        public double RainIncrement
        {
            get
            {
                return this.rainIncrement;
            }
            set
            {
                if (!object.Equals(value, this.rainIncrement))
                {
                    this.rainIncrement = value;
                    this.RaisePropertyChangedEvent("RainIncrement");
                }
            }
        }
        private double hailIncrement;

        public double HailIncrement
        {
            get
            {
                return this.hailIncrement;
            }
            set
            {
                if (!object.Equals(value, this.hailIncrement))
                {
                    this.hailIncrement = value;
                    this.RaisePropertyChangedEvent("HailIncrement");
                }
            }
        }
        public bool Equals(IMeteoSensor other)
        {
            return MeteoSensorMetadata.AreEqual(this, other);
        }
    }
}
