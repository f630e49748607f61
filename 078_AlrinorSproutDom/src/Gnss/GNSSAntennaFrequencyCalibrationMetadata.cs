using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSAntennaFrequencyCalibrationMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        private static EqualsBuilder<IGNSSAntennaFrequencyCalibration> EqualsBuilder;
        
        static GNSSAntennaFrequencyCalibrationMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            
            EqualsBuilder = new EqualsBuilder<IGNSSAntennaFrequencyCalibration>().
                Include(x => x.North).
                Include(x => x.East).
                Include(x => x.Up).
                Include(x => x.Corrections).
                Compile();
        }
        
        public override IDictionary<string, IPropertyMetadata> Properties { get { return GNSSAntennaFrequencyCalibrationMetadata.properties.Value; } }
        
        public override Type DomType { get { return typeof(GNSSAntennaFrequencyCalibration); } }
        
        public override Type InterfaceType { get { return typeof(IGNSSAntennaFrequencyCalibration); } }
        
        public static bool AreEqual(IGNSSAntennaFrequencyCalibration a, IGNSSAntennaFrequencyCalibration b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        public override bool AreInterfaceEqual(object a, object b)
        {
            return GNSSAntennaFrequencyCalibrationMetadata.AreEqual(a as IGNSSAntennaFrequencyCalibration, b as IGNSSAntennaFrequencyCalibration);
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
            {
                {
                    "North",
                    new PropertyMetadata<IGNSSAntennaFrequencyCalibration, Double>("North", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)
                }
                ,
                {
                    "East",
                    new PropertyMetadata<IGNSSAntennaFrequencyCalibration, Double>("East", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)
                }
                ,
                {
                    "Up",
                    new PropertyMetadata<IGNSSAntennaFrequencyCalibration, Double>("Up", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false)
                }
                ,
                {
                    "Corrections",
                    new PropertyMetadata<IGNSSAntennaFrequencyCalibration, Double[,]>("Corrections", null, CheckedConstraints<Double[,]>.Empty, EnforcedConstraints<Double[,]>.Empty, false)
                }
            };
        }
    }
}
