using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Adjustment
{
    [System.Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class PossibleIdenticalMeasurementMetadata : MetadataObject
    {
        static PossibleIdenticalMeasurementMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IPossibleIdenticalMeasurement>()
                .Include(a => a.SourcePointId)
                .Include(a => a.TargetPointId)
                .Include(a => a.InstrumentHeight)
                .Include(a => a.TargetHeight)
                .Include(a => a.Measurement)
                .Compile();
        }

        private static System.Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties = new System.Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        public override System.Type DomType { get { return typeof(PossibleIdenticalMeasurement); } }
        public override System.Type InterfaceType { get { return typeof(IPossibleIdenticalMeasurement); } }

        private static EqualsBuilder<IPossibleIdenticalMeasurement> EqualsBuilder;

        public static bool AreEqual(IPossibleIdenticalMeasurement a, IPossibleIdenticalMeasurement b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IPossibleIdenticalMeasurement, b as IPossibleIdenticalMeasurement);
        }

        private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new System.Collections.Generic.Dictionary<string, IPropertyMetadata>();
            properties["SourcePointId"] = new PropertyMetadata<IPossibleIdenticalMeasurement, string>("SourcePointId", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false);
            properties["TargetPointId"] = new PropertyMetadata<IPossibleIdenticalMeasurement, string>("TargetPointId", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false);
            properties["InstrumentHeight"] = new PropertyMetadata<IPossibleIdenticalMeasurement, double>("InstrumentHeight", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            properties["TargetHeight"] = new PropertyMetadata<IPossibleIdenticalMeasurement, double>("TargetHeight", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            properties["ReferenceFrequency2Offsets"] = new PropertyMetadata<IPossibleIdenticalMeasurement, System.Collections.Generic.Dictionary<ObservationKind, double>>("ReferenceFrequency2Offsets", null, CheckedConstraints<System.Collections.Generic.Dictionary<ObservationKind, double>>.Empty, EnforcedConstraints<System.Collections.Generic.Dictionary<ObservationKind, double>>.Empty, false);
            properties["Measurement"] = new PropertyMetadata<IPossibleIdenticalMeasurement, IMeasurement>("Measurement", null, CheckedConstraints<IMeasurement>.Empty, EnforcedConstraints<IMeasurement>.Empty, false);
            return properties;
        }
    }
}
