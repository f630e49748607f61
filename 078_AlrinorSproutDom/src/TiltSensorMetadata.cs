using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TiltSensorMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<ITiltSensor> EqualsBuilder = new EqualsBuilder<ITiltSensor>()
                                                                            .Include(x => x.Created)
                                                                            .Include(x => x.Epoch)
                                                                            .Include(x => x.SerialNumber)
                                                                            .Include(x => x.SensorTemperature)
                                                                            .Include(x => x.NorthTilt)
                                                                            .Include(x => x.EastTilt)
                                                                            .Compile();

        static TiltSensorMetadata()
        {
        }

        public override IDictionary<String, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(TiltSensor);

        public override Type InterfaceType => typeof(ITiltSensor);

        public static Boolean AreEqual(ITiltSensor a, ITiltSensor b) => EqualsBuilder.AreInterfaceEqual(a, b);

        public override Boolean AreInterfaceEqual(Object a, Object b) => AreEqual(a as ITiltSensor, b as ITiltSensor);

        private static Dictionary<String, IPropertyMetadata> CreateProperties() => new Dictionary<String, IPropertyMetadata>
        {
            { "Created", new PropertyMetadata<ITiltSensor, System.DateTime>("Created", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) }, 
            { "Epoch", new PropertyMetadata<ITiltSensor, Alrinor.Sprout.Math.Units.GPSTime>("Epoch", new GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false) }, 
            { "ModelName", new PropertyMetadata<ITiltSensor, String>("ModelName", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) }, 
            { "SensorTemperature", new PropertyMetadata<ITiltSensor, Double>("SensorTemperature", new Temperature(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }, 
            { "NorthTilt", new PropertyMetadata<ITiltSensor, Double>("NorthTilt", new Angle(false), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }, 
            { "EastTilt", new PropertyMetadata<ITiltSensor, Double>("EastTilt", new Angle(false), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
        };

        public TiltSensorMetadata()
        {
        }
    }
}
