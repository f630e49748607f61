using System.CodeDom.Compiler;
using System.Collections.Generic;
using System;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
    /// <summary>
    /// Metadata of <see cref="IRoadSettings"/>: its properties, and equality over all of them.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
    public sealed class RoadSettingsMetadata : MetadataObject {
        static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        static EqualsBuilder<IRoadSettings> EqualsBuilder;

        static RoadSettingsMetadata() {
            EqualsBuilder = new EqualsBuilder<IRoadSettings>().Include(px => px.UseHorizontalDeflection).Include(px => px.HorizontalDeflection).Include(px => px.UseVerticalDeflection).Include(px => px.VerticalDeflection).Include(px => px.MaximalChordTolerance).Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }

        public override Type DomType {
            get {
                return typeof(RoadSettings);
            }
        }

        public override Type InterfaceType {
            get {
                return typeof(IRoadSettings);
            }
        }

        public static bool AreEqual(IRoadSettings a, IRoadSettings b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as IRoadSettings, b as IRoadSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata> {
                { "UseHorizontalDeflection", new PropertyMetadata<IRoadSettings, bool>("UseHorizontalDeflection", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty) },
                { "HorizontalDeflection", new PropertyMetadata<IRoadSettings, double>("HorizontalDeflection", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "UseVerticalDeflection", new PropertyMetadata<IRoadSettings, bool>("UseVerticalDeflection", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty) },
                { "VerticalDeflection", new PropertyMetadata<IRoadSettings, double>("VerticalDeflection", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "MaximalChordTolerance", new PropertyMetadata<IRoadSettings, double>("MaximalChordTolerance", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) }
            };
        }
    }
}
