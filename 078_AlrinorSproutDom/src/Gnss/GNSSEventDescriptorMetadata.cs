using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSEventDescriptorMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IGNSSEventDescriptor> EqualsBuilder;

        static GNSSEventDescriptorMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IGNSSEventDescriptor>().Include(a => a.Polarity).Compile();
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(GNSSEventDescriptor); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IGNSSEventDescriptor); }
        }

        public static bool AreEqual(IGNSSEventDescriptor a, IGNSSEventDescriptor b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSEventDescriptor, b as IGNSSEventDescriptor);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "CorrectionsAge",
                    new PropertyMetadata<IGNSSEventDescriptor, System.DateTime>
                    (
                        "CorrectionsAge",
                        new Model.Measures.DateTime(default(DateTimeFormat)),
                        CheckedConstraints<System.DateTime>.Empty,
                        EnforcedConstraints<System.DateTime>.Empty,
                        false
                    )
                },
                {
                    "DopDescription",
                    new PropertyMetadata<IGNSSEventDescriptor, string>
                    (
                        "DopDescription",
                        null,
                        CheckedConstraints<string>.Empty,
                        EnforcedConstraints<string>.Empty,
                        false
                    )
                },
                {
                    "GpsSatCount",
                    new PropertyMetadata<IGNSSEventDescriptor, int>
                    (
                        "GpsSatCount",
                        null,
                        CheckedConstraints<int>.Empty,
                        EnforcedConstraints<int>.Empty,
                        false
                    )
                },
                {
                    "GlonSatCount",
                    new PropertyMetadata<IGNSSEventDescriptor, int>
                    (
                        "GlonSatCount",
                        null,
                        CheckedConstraints<int>.Empty,
                        EnforcedConstraints<int>.Empty,
                        false
                    )
                },
                {
                    "SbasSatCount",
                    new PropertyMetadata<IGNSSEventDescriptor, int>
                    (
                        "SbasSatCount",
                        null,
                        CheckedConstraints<int>.Empty,
                        EnforcedConstraints<int>.Empty,
                        false
                    )
                },
                {
                    "Polarity",
                    new PropertyMetadata<IGNSSEventDescriptor, PolarityKind>
                    (
                        "Polarity",
                        null,
                        CheckedConstraints<PolarityKind>.Empty,
                        EnforcedConstraints<PolarityKind>.Empty,
                        false
                    )
                },
            };
        }
    }
}
