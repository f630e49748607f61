using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom {
    [Serializable()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class MeteoSensorMetadata : MetadataObject {
        private static EqualsBuilder<IMeteoSensor> EqualsBuilder = new EqualsBuilder<IMeteoSensor>().Include(c => c.Created)
                                                                                                     .Include(c => c.Epoch)
                                                                                                     .Include(c => c.SerialNumber)
                                                                                                     .Include(c => c.DryTemperature)
                                                                                                     .Include(c => c.WetTemperature)
                                                                                                     .Include(c => c.Pressure)
                                                                                                     .Include(c => c.RelativeHumidity)
                                                                                                     .Include(c => c.WindAzimuth)
                                                                                                     .Include(c => c.WindVelocity)
                                                                                                     .Include(c => c.RainIncrement)
                                                                                                     .Include(c => c.HailIncrement)
                                                                                                     .Compile();
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }

        public override Type DomType {
            get {
                return typeof(MeteoSensor);
            }
        }

        public override Type InterfaceType {
            get {
                return typeof(IMeteoSensor);
            }
        }

        public static bool AreEqual(IMeteoSensor a, IMeteoSensor b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as IMeteoSensor, b as IMeteoSensor);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            Dictionary<string, IPropertyMetadata> dict = new Dictionary<string, IPropertyMetadata>();
            dict.Add("Created", new PropertyMetadata<IMeteoSensor, System.DateTime>("Created", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false));
            dict.Add("Epoch", new PropertyMetadata<IMeteoSensor, Alrinor.Sprout.Math.Units.GPSTime>("Epoch", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false));
            dict.Add("SerialNumber", new PropertyMetadata<IMeteoSensor, String>("SerialNumber", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false));
            dict.Add("DryTemperature", new PropertyMetadata<IMeteoSensor, Double>("DryTemperature", new Temperature(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false));
            dict.Add("WetTemperature", new PropertyMetadata<IMeteoSensor, Double>("WetTemperature", new Temperature(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false));
            dict.Add("Pressure", new PropertyMetadata<IMeteoSensor, Double>("Pressure", new Pressure(), new CheckedConstraints<Double>(new ICheckableConstraint<Double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<Double>.Empty, false));
            dict.Add("RelativeHumidity", new PropertyMetadata<IMeteoSensor, Double>("RelativeHumidity", new Percentage(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false));
            dict.Add("WindAzimuth", new PropertyMetadata<IMeteoSensor, Double>("WindAzimuth", new Azimuth(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false));
            dict.Add("WindVelocity", new PropertyMetadata<IMeteoSensor, Double>("WindVelocity", new Velocity(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false));
            dict.Add("RainIncrement", new PropertyMetadata<IMeteoSensor, Double>("RainIncrement", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false));
            dict.Add("HailIncrement", new PropertyMetadata<IMeteoSensor, Double>("HailIncrement", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false));
            return dict;
        }
    }
}
