using System.CodeDom.Compiler;
using System.Collections.Generic;
using System;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
    /// <summary>
    /// Metadata of <see cref="IGNSSVRSSettings"/>: its properties, and equality over all of them.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
    public sealed class GNSSVRSSettingsMetadata : MetadataObject {
        static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        static EqualsBuilder<IGNSSVRSSettings> EqualsBuilder;

        static GNSSVRSSettingsMetadata() {
            EqualsBuilder = new EqualsBuilder<IGNSSVRSSettings>().Include(px => px.ObservationSamplingRateMsec).Include(px => px.VRSStationName).Include(px => px.MultipleVRS).Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }

        public override Type DomType {
            get {
                return typeof(GNSSVRSSettings);
            }
        }

        public override Type InterfaceType {
            get {
                return typeof(IGNSSVRSSettings);
            }
        }

        public static bool AreEqual(IGNSSVRSSettings a, IGNSSVRSSettings b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as IGNSSVRSSettings, b as IGNSSVRSSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata> {
                { "ObservationSamplingRateMsec", new PropertyMetadata<IGNSSVRSSettings, int>("ObservationSamplingRateMsec", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty) },
                { "VRSStationName", new PropertyMetadata<IGNSSVRSSettings, string>("VRSStationName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty) },
                { "MultipleVRS", new PropertyMetadata<IGNSSVRSSettings, bool>("MultipleVRS", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty) }
            };
        }
    }
}
