using System.CodeDom.Compiler;
using System.Collections.Generic;
using System;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
    /// <summary>
    /// Metadata of <see cref="IBentleyWebServicesGatewaySettings"/>: its properties, and equality over all of them.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
    public sealed class BentleyWebServicesGatewaySettingsMetadata : MetadataObject {
        static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        static EqualsBuilder<IBentleyWebServicesGatewaySettings> EqualsBuilder;

        static BentleyWebServicesGatewaySettingsMetadata() {
            EqualsBuilder = new EqualsBuilder<IBentleyWebServicesGatewaySettings>().Include(px => px.Name).Include(px => px.Url).Include(px => px.UseFederatedIdentity).Include(px => px.Credentials).Include(px => px.ConnectOnStartup).Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }

        public override Type DomType {
            get {
                return typeof(BentleyWebServicesGatewaySettings);
            }
        }

        public override Type InterfaceType {
            get {
                return typeof(IBentleyWebServicesGatewaySettings);
            }
        }

        public static bool AreEqual(IBentleyWebServicesGatewaySettings a, IBentleyWebServicesGatewaySettings b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as IBentleyWebServicesGatewaySettings, b as IBentleyWebServicesGatewaySettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata> {
                { "Name", new PropertyMetadata<IBentleyWebServicesGatewaySettings, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty) },
                { "Url", new PropertyMetadata<IBentleyWebServicesGatewaySettings, string>("Url", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty) },
                { "UseFederatedIdentity", new PropertyMetadata<IBentleyWebServicesGatewaySettings, bool>("UseFederatedIdentity", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty) },
                { "Credentials", new PropertyMetadata<IBentleyWebServicesGatewaySettings, INetworkCredentialInfo>("Credentials", null, CheckedConstraints<INetworkCredentialInfo>.Empty, EnforcedConstraints<INetworkCredentialInfo>.Empty) },
                { "ConnectOnStartup", new PropertyMetadata<IBentleyWebServicesGatewaySettings, bool>("ConnectOnStartup", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty) }
            };
        }
    }
}
