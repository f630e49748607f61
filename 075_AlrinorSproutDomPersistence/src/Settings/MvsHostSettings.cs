namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using System.Globalization;
    using System.Net;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using Base = Alrinor.Sprout.Model.DomainObject;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsHostSettingsMetadata))]
    public class MvsHostSettings : Base, IMvsHostSettings, IEquatable<MvsHostSettings>
    {
        [NonSerialized]
        private static EqualsBuilder<MvsHostSettings> EqualsBuilder;

        [NonSerialized]
        private static HashCodeBuilder<MvsHostSettings> HashCodeBuilder;

        [DataMember(Name = "hm")]
        private string hostName;

        [DataMember(Name = "hp")]
        private int hostPort;

        [DataMember(Name = "c")]
        private INetworkCredentialInfo credentials;

        #region Additional members

        public bool IsLocalAddress
        {
            get {
                if (string.IsNullOrEmpty(this.InternalHostName))
                {
                    return true;
                }

                return this.InternalHostName.StartsWith("localhost", true, CultureInfo.InvariantCulture) || NetworkUtils.IsLocalAddress(this.InternalHostName);
            }
        }

        public string ServiceUrl
        {
            get
            {
                if (string.IsNullOrEmpty(this.InternalHostName))
                {
                    return null;
                }

                if (this.HostPort == 0)
                {
                    return this.InternalHostName;
                }

                return this.InternalHostName + ":" + this.HostPort;
            }
        }

        private string InternalHostName
        {
            get
            {
                var hostName = this.HostName;

                return hostName == null ? null : hostName.Trim();
            }
        }

        public NetworkCredential GetNetworkCredential()
        {
            NetworkCredential result;

            if (this.Credentials == null)
            {
                return null;
            }

            if (this.Credentials.GetNetworkCredential() is NetworkCredential credential &&
                    !string.IsNullOrEmpty(credential.UserName))
            {
                result = credential;
            }
            else
            {
                result = null;
            }

            return result;
        }

        #endregion

        public MvsHostSettings()
        {
            this.hostPort = 13456;
            this.credentials = new NetworkCredentialInfo();
        }

        /// <inheritdoc cref="IMvsHostSettings.HostName"/>
        public string HostName
        {
            get
            {
                return this.hostName;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.hostName = value;
            }
        }

        /// <inheritdoc cref="IMvsHostSettings.HostPort"/>
        public int HostPort
        {
            get
            {
                return this.hostPort;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.hostPort = value;
            }
        }

        /// <inheritdoc cref="IMvsHostSettings.Credentials"/>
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

        public bool Equals(MvsHostSettings other)
        {
            return !ReferenceEquals(other, null) ? other.GetType() == this.GetType() && EqualsBuilder.AreEqual(this, other) : false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as MvsHostSettings);
        }

        public bool Equals(IMvsHostSettings other)
        {
            return MvsHostSettingsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <inheritdoc />
        public MvsHostSettings AsReadOnly()
        {
            ((Base)this).MakeReadOnly();

            return this;
        }

        /// <inheritdoc />
        public MvsHostSettings AsConstant()
        {
            ((Base)this).MakeConstant();

            return this;
        }

        static MvsHostSettings()
        {
            EqualsBuilder = new EqualsBuilder<MvsHostSettings>()
                .Include(it => it.HostName)
                .Include(it => it.HostPort)
                .Include(it => it.Credentials)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<MvsHostSettings>()
                .Include(it => it.HostName)
                .Include(it => it.HostPort)
                .Include(it => it.Credentials)
                .Compile();
        }
    }
}
