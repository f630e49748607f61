using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [MetadataType( typeof( TelematicsSettingsMetadata ) )]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public class TelematicsSettings : DomainObject, ITelematicsSettings
    {
        private static readonly TelematicsSettings defaultInstance = new TelematicsSettings().AsReadOnly();
        private static EqualsBuilder<TelematicsSettings> EqualsBuilder;
        private static HashCodeBuilder<TelematicsSettings> HashCodeBuilder;
        [DataMember( Name = "dc" )]
        private INetworkCredentialInfo defaultCredential;
        [DataMember( Name = "it" )]
        private Dictionary<String, String> integrationTokens;
        [DataMember( Name = "pc" )]
        private Dictionary<string, INetworkCredentialInfo> projectCredentials;

        static TelematicsSettings()
        {
            EqualsBuilder = new EqualsBuilder<TelematicsSettings>().Include(
                ( TelematicsSettings v ) => v.DefaultCredential );
            HashCodeBuilder = new HashCodeBuilder<TelematicsSettings>().Include(
                ( TelematicsSettings v ) => v.DefaultCredential );
        }

        public TelematicsSettings()
        {
            integrationTokens = new Dictionary<string, string>();
            projectCredentials = new Dictionary<string, INetworkCredentialInfo>();
        }

        public TelematicsSettings( TelematicsSettings other )
        {
            integrationTokens = new Dictionary<string, string>();
            projectCredentials = new Dictionary<string, INetworkCredentialInfo>();
            CloneFrom( other );
        }

        public static TelematicsSettings Default => defaultInstance;

        public INetworkCredentialInfo DefaultCredential
        {
            get
            {
                return defaultCredential;
            }

            set
            {
                ThrowIfReadOnly();
                defaultCredential = value;
            }
        }

        public Dictionary<string, string> IntegrationTokens
        {
            get
            {
                return integrationTokens;
            }

            private set
            {
                ThrowIfReadOnly();
                integrationTokens = value;
            }
        }

        public Dictionary<string, INetworkCredentialInfo> ProjectCredentials
        {
            get
            {
                return projectCredentials;
            }

            private set
            {
                ThrowIfReadOnly();
                projectCredentials = value;
            }
        }

        public bool Equals( TelematicsSettings other )
        {
            if( other is null || !Equals( other.GetType(), GetType() ) ) return false;
            return EqualsBuilder.AreEqual( this, other );
        }

        public override bool Equals( object obj )
        {
            return Equals( obj as TelematicsSettings );
        }

        public bool Equals( ITelematicsSettings other )
        {
            return TelematicsSettingsMetadata.AreEqual( this, other );
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode( this, GetType().GetHashCode() );
        }

        public TelematicsSettings AsReadOnly()
        {
            if( this != null ) MakeReadOnly();
            return this;
        }

        public TelematicsSettings AsConstant()
        {
            if( this != null ) MakeConstant();
            return this;
        }
    }
}
