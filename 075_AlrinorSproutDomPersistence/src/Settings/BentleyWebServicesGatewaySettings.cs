using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [MetadataType(typeof(BentleyWebServicesGatewaySettingsMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class BentleyWebServicesGatewaySettings : DomainObject, IBentleyWebServicesGatewaySettings, IMetadataProvider, IEquatable<IBentleyWebServicesGatewaySettings>, IEquatable<BentleyWebServicesGatewaySettings>
    {
        static BentleyWebServicesGatewaySettings()
        {
            EqualsBuilder = new EqualsBuilder<BentleyWebServicesGatewaySettings>()
            .Include(bwss => bwss.Name)
            .Include(bwss => bwss.Url)
            .Include(bwss => bwss.UseFederatedIdentity)
            .Include(bwss => bwss.Credentials)
            .Include(bwss => bwss.ConnectOnStartup)
            .Compile();

            HashCodeBuilder = new HashCodeBuilder<BentleyWebServicesGatewaySettings>()
            .Include(bwss => bwss.Name)
            .Include(bwss => bwss.Url)
            .Include(bwss => bwss.UseFederatedIdentity)
            .Include(bwss => bwss.Credentials)
            .Include(bwss => bwss.ConnectOnStartup)
            .Compile();
        }

        private static EqualsBuilder<BentleyWebServicesGatewaySettings> EqualsBuilder;
        private static HashCodeBuilder<BentleyWebServicesGatewaySettings> HashCodeBuilder;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "n", IsRequired = false)]
        private string name;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "u", IsRequired = false)]
        private string url;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "fi", IsRequired = false)]
        private bool useFederatedIdentity;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "c", IsRequired = false)]
        private INetworkCredentialInfo credentials;
        [System.Runtime.Serialization.DataMemberAttribute(Name = "cos", IsRequired = false)]
        private bool connectOnStartup;

        public BentleyWebServicesGatewaySettings()
        {
            this.name = System.String.Empty;
            this.credentials = new Alrinor.Sprout.Dom.NetworkCredentialInfo();
            this.connectOnStartup = true;
        }

        public BentleyWebServicesGatewaySettings(BentleyWebServicesGatewaySettings other)
        {
            this.name = System.String.Empty;
            this.credentials = new Alrinor.Sprout.Dom.NetworkCredentialInfo();
            this.connectOnStartup = true;
            this.CloneFrom(other);
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.name = value;
            }
        }

        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.url = value;
            }
        }

        public bool UseFederatedIdentity
        {
            get
            {
                return this.useFederatedIdentity;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.useFederatedIdentity = value;
            }
        }

        public INetworkCredentialInfo Credentials
        {
            get
            {
                return this.credentials;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.credentials = value;
            }
        }

        public bool ConnectOnStartup
        {
            get
            {
                return this.connectOnStartup;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.connectOnStartup = value;
            }
        }

        public bool Equals(BentleyWebServicesGatewaySettings other)
        {
            return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BentleyWebServicesGatewaySettings);
        }

        public bool Equals(IBentleyWebServicesGatewaySettings other)
        {
            return BentleyWebServicesGatewaySettingsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, ((global::System.Object)this).GetType().GetHashCode());
        }

        public BentleyWebServicesGatewaySettings AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public BentleyWebServicesGatewaySettings AsConstant()
        {
            MakeConstant();
            return this;
        }
    }
}
