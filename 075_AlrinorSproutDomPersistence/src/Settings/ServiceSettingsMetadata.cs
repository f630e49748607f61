#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ServiceSettingsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        static ServiceSettingsMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        private static EqualsBuilder<IServiceSettings> EqualsBuilder = new EqualsBuilder<IServiceSettings>();

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ServiceSettings); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IServiceSettings); }
        }

        public static bool AreEqual(IServiceSettings a, IServiceSettings b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IServiceSettings, b as IServiceSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata> {
            { "Oauth2Settings", new PropertyMetadata<IServiceSettings, IOAuth2Settings>("Oauth2Settings", null, CheckedConstraints<IOAuth2Settings>.Empty, EnforcedConstraints<IOAuth2Settings>.Empty, false) },
            { "AlrinorExchangeSettings", new PropertyMetadata<IServiceSettings, IAlrinorExchangeSettings>("AlrinorExchangeSettings", null, CheckedConstraints<IAlrinorExchangeSettings>.Empty, EnforcedConstraints<IAlrinorExchangeSettings>.Empty, false) },
            { "SmartNetSettings", new PropertyMetadata<IServiceSettings, ISmartNetSettings>("SmartNetSettings", null, CheckedConstraints<ISmartNetSettings>.Empty, EnforcedConstraints<ISmartNetSettings>.Empty, false) },
            { "OldSmartNetSettings", new PropertyMetadata<IServiceSettings, ISmartNetSettings>("OldSmartNetSettings", null, CheckedConstraints<ISmartNetSettings>.Empty, EnforcedConstraints<ISmartNetSettings>.Empty, false) },
            { "TelematicAccessSettings", new PropertyMetadata<IServiceSettings, ITelematicsSettings>("TelematicAccessSettings", null, CheckedConstraints<ITelematicsSettings>.Empty, EnforcedConstraints<ITelematicsSettings>.Empty, false) },
            { "OldGeospatialServiceSettings", new PropertyMetadata<IServiceSettings, List<IGeospatialServiceSettings>>("OldGeospatialServiceSettings", null, CheckedConstraints<List<IGeospatialServiceSettings>>.Empty, EnforcedConstraints<List<IGeospatialServiceSettings>>.Empty, false) },
            { "AlrinorJetStreamSettings", new PropertyMetadata<IServiceSettings, IAlrinorJetStreamSettings>("AlrinorJetStreamSettings", null, CheckedConstraints<IAlrinorJetStreamSettings>.Empty, EnforcedConstraints<IAlrinorJetStreamSettings>.Empty, false) },
            { "CredentialInfo", new PropertyMetadata<IServiceSettings, INetworkCredentialInfo>("CredentialInfo", null, CheckedConstraints<INetworkCredentialInfo>.Empty, EnforcedConstraints<INetworkCredentialInfo>.Empty, false) },
            { "BentleyWebServicesGatewaySettings", new PropertyMetadata<IServiceSettings, IBentleyWebServicesGatewaySettings>("BentleyWebServicesGatewaySettings", null, CheckedConstraints<IBentleyWebServicesGatewaySettings>.Empty, EnforcedConstraints<IBentleyWebServicesGatewaySettings>.Empty, false) },
            { "Oauth2SmartNetSettings", new PropertyMetadata<IServiceSettings, IOAuth2Settings>("Oauth2SmartNetSettings", null, CheckedConstraints<IOAuth2Settings>.Empty, EnforcedConstraints<IOAuth2Settings>.Empty, false) },
            { "OldSmartNetOauthSettings", new PropertyMetadata<IServiceSettings, IOAuth2Settings>("OldSmartNetOauthSettings", null, CheckedConstraints<IOAuth2Settings>.Empty, EnforcedConstraints<IOAuth2Settings>.Empty, false) },
            };
        }

        public static class ServiceKind
        {
            public const string ArcGISFeatureService = "ArcGISFeatureService";

            public const string ArcGISMapService = "ArcGISMapService";

            public const string GenericTileService = "GenericTileService";

            public const string WebFeatureService = "WebFeatureService";

            public const string WebMapService = "WebMapService";

            public const string WebMapTileService = "WebMapTileService";
        }
    }
}
