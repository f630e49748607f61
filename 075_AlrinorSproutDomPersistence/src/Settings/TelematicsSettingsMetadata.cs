using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public sealed class TelematicsSettingsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<ITelematicsSettings> EqualsBuilder;
        static TelematicsSettingsMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>( CreateProperties );
            EqualsBuilder = new EqualsBuilder<ITelematicsSettings>().Include( 
                ( ITelematicsSettings v ) => v.DefaultCredential );
        }

        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof( TelematicsSettings );

        public override Type InterfaceType => typeof( ITelematicsSettings );

        public static bool AreEqual( ITelematicsSettings a, ITelematicsSettings b )
        {
            return EqualsBuilder.AreInterfaceEqual( a, b );
        }

        public override bool AreInterfaceEqual( object a, object b )
        {
            return AreEqual( a as ITelematicsSettings, b as ITelematicsSettings );
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>
            {
              { "DefaultCredential", new PropertyMetadata<ITelematicsSettings, INetworkCredentialInfo>( "DefaultCredential", null, CheckedConstraints<INetworkCredentialInfo>.Empty, EnforcedConstraints<INetworkCredentialInfo>.Empty, false ) },
              { "IntegrationTokens", new PropertyMetadata<ITelematicsSettings, Dictionary<string, string>>( "IntegrationTokens", null, CheckedConstraints<Dictionary<string, string>>.Empty, EnforcedConstraints<Dictionary<string, string>>.Empty, false ) },
              { "ProjectCredentials", new PropertyMetadata<ITelematicsSettings, Dictionary<string, INetworkCredentialInfo>>( "ProjectCredentials", null, CheckedConstraints<Dictionary<string, INetworkCredentialInfo>>.Empty, EnforcedConstraints<Dictionary<string, INetworkCredentialInfo>>.Empty, false ) }              };
        }
    }
}
