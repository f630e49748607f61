using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class DoubleStereographicMetadata : MetadataObject
    {
        static private readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        static private readonly EqualsBuilder<IDoubleStereographic> EqualsBuilder;
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        public override Type DomType => typeof(DoubleStereographic);
        public override Type InterfaceType => typeof(IDoubleStereographic);

        static DoubleStereographicMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IDoubleStereographic>()
              .IncludeWithPrecision(t => t.FalseE, 12)
              .IncludeWithPrecision(t => t.FalseN, 12)
              .Include(t => t.Phi0)
              .Include(t => t.Lambda0)
              .IncludeWithPrecision(t => t.Scale, 12)
              .Compile();
        }

        static public bool AreEqual(IDoubleStereographic a, IDoubleStereographic b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IDoubleStereographic, b as IDoubleStereographic);

        static private Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(IDoubleStereographic.FalseE), new PropertyMetadata<IDoubleStereographic, double>(nameof(IDoubleStereographic.FalseE), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { nameof(IDoubleStereographic.FalseN), new PropertyMetadata<IDoubleStereographic, double>(nameof(IDoubleStereographic.FalseN), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { nameof(IDoubleStereographic.Phi0), new PropertyMetadata<IDoubleStereographic, double>(nameof(IDoubleStereographic.Phi0), new Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { nameof(IDoubleStereographic.Lambda0), new PropertyMetadata<IDoubleStereographic, double>(nameof(IDoubleStereographic.Lambda0), new Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { nameof(IDoubleStereographic.Scale), new PropertyMetadata<IDoubleStereographic, double>(nameof(IDoubleStereographic.Scale), new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
            };
        }
    }
}
