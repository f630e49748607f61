#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [MetadataType(typeof(AlrinorExchangeSettingsMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class AlrinorExchangeSettings 
        : DomainObject
        , IAlrinorExchangeSettings
        , IMetadataProvider
        , IEquatable<IAlrinorExchangeSettings>
        , IEquatable<AlrinorExchangeSettings>

    {
        private static readonly AlrinorExchangeSettings DefaultSettingsField;
        private static readonly EqualsBuilder<AlrinorExchangeSettings> EqualsBuilder;
        private static readonly HashCodeBuilder<AlrinorExchangeSettings> HashCodeBuilder;

        [DataMember(Name = "u")]
        private string username;

        [DataMember(Name = "p")]
        private string encryptedPassword;

        [DataMember(Name = "rc")]
        private bool rememberCredentials;

        [DataMember(Name = "cos")]
        private bool connectOnStartup;


        static AlrinorExchangeSettings()
        {
            DefaultSettingsField = new AlrinorExchangeSettings().AsReadOnly();

            EqualsBuilder = new EqualsBuilder<AlrinorExchangeSettings>()
                .Include(_ => _.Username)
                .Include(_ => _.EncryptedPassword)
                .Include(_ => _.RememberCredentials)
                .Include(_ => _.ConnectOnStartup)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<AlrinorExchangeSettings>()
                .Include(_ => _.Username)
                .Include(_ => _.EncryptedPassword)
                .Include(_ => _.RememberCredentials)
                .Include(_ => _.ConnectOnStartup)
                .Compile();
        }

        public static AlrinorExchangeSettings Default
        {
            get { return DefaultSettingsField; }
        }

        public AlrinorExchangeSettings()
        {
            rememberCredentials = true;
            connectOnStartup = true;
        }

        public AlrinorExchangeSettings(AlrinorExchangeSettings other)
        {
            rememberCredentials = true;
            connectOnStartup = true;
            this.CloneFrom(other);
        }

        public string Username
        {
            get { return username; }
            set
            {
                this.ThrowIfReadOnly();
                username = value;
            }
        }

        public string EncryptedPassword
        {
            get { return encryptedPassword; }
            set
            {
                this.ThrowIfReadOnly();
                encryptedPassword = value;
            }
        }

        public bool RememberCredentials
        {
            get { return rememberCredentials; }
            set
            {
                this.ThrowIfReadOnly();
                rememberCredentials = value;
            }
        }

        public bool ConnectOnStartup
        {
            get { return connectOnStartup; }
            set
            {
                this.ThrowIfReadOnly();
                connectOnStartup = value;
            }
        }


        public bool Equals(AlrinorExchangeSettings other)
        {
            if (other == null) return false;
            if (this.GetType() != other.GetType()) return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AlrinorExchangeSettings);
        }

        public bool Equals(IAlrinorExchangeSettings other)
        {
            return AlrinorExchangeSettingsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        public AlrinorExchangeSettings AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public AlrinorExchangeSettings AsConstant()
        { 
            this.MakeConstant();
            return this;
        }
    }

}

#pragma warning restore 1591
