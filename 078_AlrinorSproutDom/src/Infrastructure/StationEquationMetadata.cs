namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class StationEquationMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        
        private static EqualsBuilder<IStationEquation> EqualsBuilder = new EqualsBuilder<IStationEquation>()
            .Include(_ => _.Description)
            .Include(_ => _.Distance)
            .Include(_ => _.DistanceAhead)
            .Compile();
        
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
        
        public override Type DomType
        {
            get
            {
                return typeof(StationEquation);
            }
        }
        
        public override Type InterfaceType
        {
            get
            {
                return typeof(IStationEquation);
            }
        }
        
        public static bool AreEqual(IStationEquation a, IStationEquation b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IStationEquation, b as IStationEquation);
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties["Description"] = new PropertyMetadata<IStationEquation, string>("Description", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false);
            properties["Distance"] = new PropertyMetadata<IStationEquation, double>("Distance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            properties["DistanceAhead"] = new PropertyMetadata<IStationEquation, double>("DistanceAhead", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false);
            return properties;
        }
    }
}
