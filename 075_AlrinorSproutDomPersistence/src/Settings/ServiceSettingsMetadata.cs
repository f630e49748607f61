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
            { "AutodeskBim360DocumentManagement", new PropertyMetadata<IServiceSettings, IOAuth2Settings>("AutodeskBim360DocumentManagement", null, CheckedConstraints<IOAuth2Settings>.Empty, EnforcedConstraints<IOAuth2Settings>.Empty, false) },
            { "AlrinorExchange", new PropertyMetadata<IServiceSettings, IAlrinorExchangeSettings>("AlrinorExchange", null, CheckedConstraints<IAlrinorExchangeSettings>.Empty, EnforcedConstraints<IAlrinorExchangeSettings>.Empty, false) },
            { "SmartNet", new PropertyMetadata<IServiceSettings, ISmartNetSettings>("SmartNet", null, CheckedConstraints<ISmartNetSettings>.Empty, EnforcedConstraints<ISmartNetSettings>.Empty, false) },
            { "SmartNetOnPremise", new PropertyMetadata<IServiceSettings, ISmartNetSettings>("SmartNetOnPremise", null, CheckedConstraints<ISmartNetSettings>.Empty, EnforcedConstraints<ISmartNetSettings>.Empty, false) },
            { "Telematics", new PropertyMetadata<IServiceSettings, ITelematicsSettings>("Telematics", null, CheckedConstraints<ITelematicsSettings>.Empty, EnforcedConstraints<ITelematicsSettings>.Empty, false) },
            { "GeospatialServices", new PropertyMetadata<IServiceSettings, List<IGeospatialServiceSettings>>("GeospatialServices", null, CheckedConstraints<List<IGeospatialServiceSettings>>.Empty, EnforcedConstraints<List<IGeospatialServiceSettings>>.Empty, false) },
            { "AlrinorJetStream", new PropertyMetadata<IServiceSettings, IAlrinorJetStreamSettings>("AlrinorJetStream", null, CheckedConstraints<IAlrinorJetStreamSettings>.Empty, EnforcedConstraints<IAlrinorJetStreamSettings>.Empty, false) },
            { "Bricsys247", new PropertyMetadata<IServiceSettings, INetworkCredentialInfo>("Bricsys247", null, CheckedConstraints<INetworkCredentialInfo>.Empty, EnforcedConstraints<INetworkCredentialInfo>.Empty, false) },
            { "BentleyWebServicesGateway", new PropertyMetadata<IServiceSettings, IBentleyWebServicesGatewaySettings>("BentleyWebServicesGateway", null, CheckedConstraints<IBentleyWebServicesGatewaySettings>.Empty, EnforcedConstraints<IBentleyWebServicesGatewaySettings>.Empty, false) },
            { "ArcGISOnline", new PropertyMetadata<IServiceSettings, IOAuth2Settings>("ArcGISOnline", null, CheckedConstraints<IOAuth2Settings>.Empty, EnforcedConstraints<IOAuth2Settings>.Empty, false) },
            { "Procore", new PropertyMetadata<IServiceSettings, IOAuth2Settings>("Procore", null, CheckedConstraints<IOAuth2Settings>.Empty, EnforcedConstraints<IOAuth2Settings>.Empty, false) },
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
