namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///   Generated settings class. Should not be edited manually.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(GeospatialServiceSettingsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class GeospatialServiceSettings : DomainObject, IGeospatialServiceSettings, IMetadataProvider, IEquatable<IGeospatialServiceSettings>, IEquatable<GeospatialServiceSettings>
    {
        #region Static and Constant Fields

        /// <summary>
        ///   Gets the default settings
        /// </summary>
        private static readonly GeospatialServiceSettings DefaultSettingsField = new GeospatialServiceSettings().AsReadOnly() as GeospatialServiceSettings;

        /// <summary>
        ///   The builder used to check if two objects of this type are equal
        /// </summary>
        private static EqualsBuilder<GeospatialServiceSettings> EqualsBuilder = new EqualsBuilder<GeospatialServiceSettings>()
            .Include(x => x.Name)
            .Include(x => x.Url)
            .Include(x => x.ServiceKind)
            .Include(x => x.LayerName)
            .Include(x => x.StyleName)
            .Include(x => x.Username)
            .Include(x => x.EncryptedPassword)
            .Include(x => x.RememberCredentials)
            .Include(x => x.ConnectOnStartup)
            .Include(x => x.TermsAndConditions)
            .Include(x => x.ProviderSite)
            .Include(x => x.IsActive)
            .Include(x => x.Title)
            .Include(x => x.Copyright)
            .Include(x => x.InvertAxisOrientation)
            .Compile();

        /// <summary>
        ///   The builder used to generate a hash code for this object
        /// </summary>
        private static HashCodeBuilder<GeospatialServiceSettings> HashCodeBuilder = new HashCodeBuilder<GeospatialServiceSettings>()
            .Include(x => x.Name)
            .Include(x => x.Url)
            .Include(x => x.ServiceKind)
            .Include(x => x.LayerName)
            .Include(x => x.StyleName)
            .Include(x => x.Username)
            .Include(x => x.EncryptedPassword)
            .Include(x => x.RememberCredentials)
            .Include(x => x.ConnectOnStartup)
            .Include(x => x.TermsAndConditions)
            .Include(x => x.ProviderSite)
            .Include(x => x.IsActive)
            .Include(x => x.Title)
            .Include(x => x.Copyright)
            .Include(x => x.InvertAxisOrientation)
            .Compile();

        #endregion Static and Constant Fields

        #region Fields

        [System.Runtime.Serialization.DataMember(Name = "n")]
        private string name;

        [System.Runtime.Serialization.DataMember(Name = "u")]
        private string url;

        [System.Runtime.Serialization.DataMember(Name = "sk")]
        private string serviceKind = KeyGeospatialServiceSettings.ServiceKind.KeyMembers.Unknown;

        [System.Runtime.Serialization.DataMember(Name = "ln")]
        private string layerName;

        [System.Runtime.Serialization.DataMember(Name = "sn")]
        private string styleName;

        [System.Runtime.Serialization.DataMember(Name = "un")]
        private string username;

        [System.Runtime.Serialization.DataMember(Name = "ep")]
        private string encryptedPassword;

        [System.Runtime.Serialization.DataMember(Name = "rc")]
        private bool rememberCredentials;

        [System.Runtime.Serialization.DataMember(Name = "cos")]
        private bool connectOnStartup;

        [System.Runtime.Serialization.DataMember(Name = "tc")]
        private string termsAndConditions;

        [System.Runtime.Serialization.DataMember(Name = "ps")]
        private string providerSite;

        [System.Runtime.Serialization.DataMember(Name = "ia")]
        private bool isActive;

        [System.Runtime.Serialization.DataMember(Name = "t")]
        private string title;

        [System.Runtime.Serialization.DataMember(Name = "c")]
        private string copyright;

        [System.Runtime.Serialization.DataMember(Name = "dl")]
        private HashSet<string> disabledLayers = new HashSet<string>();

        [System.Runtime.Serialization.DataMember(Name = "iao")]
        private bool invertAxisOrientation;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="GeospatialServiceSettings"/> class.
        /// </summary>
        public GeospatialServiceSettings()
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="GeospatialServiceSettings"/> class using the attributes of
        ///   <param name="other"/>
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        public GeospatialServiceSettings(GeospatialServiceSettings other)
        {
            this.CloneFrom(other);
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        ///   Gets the default settings
        /// </summary>
        public static GeospatialServiceSettings Default => DefaultSettingsField;

        public string Name
        {
            get => this.name;
            set
            {
                this.ThrowIfReadOnly();
                this.name = value;
            }
        }

        public string Url
        {
            get => this.url;
            set
            {
                this.ThrowIfReadOnly();
                this.url = value;
            }
        }

        public string ServiceKind
        {
            get => this.serviceKind;
            set
            {
                this.ThrowIfReadOnly();
                this.serviceKind = value;
            }
        }

        public string LayerName
        {
            get => this.layerName;
            set
            {
                this.ThrowIfReadOnly();
                this.layerName = value;
            }
        }

        public string StyleName
        {
            get => this.styleName;
            set
            {
                this.ThrowIfReadOnly();
                this.styleName = value;
            }
        }

        public string Username
        {
            get => this.username;
            set
            {
                this.ThrowIfReadOnly();
                this.username = value;
            }
        }

        public string EncryptedPassword
        {
            get => this.encryptedPassword;
            set
            {
                this.ThrowIfReadOnly();
                this.encryptedPassword = value;
            }
        }

        public bool RememberCredentials
        {
            get => this.rememberCredentials;
            set
            {
                this.ThrowIfReadOnly();
                this.rememberCredentials = value;
            }
        }

        public bool ConnectOnStartup
        {
            get => this.connectOnStartup;
            set
            {
                this.ThrowIfReadOnly();
                this.connectOnStartup = value;
            }
        }

        public string TermsAndConditions
        {
            get => this.termsAndConditions;
            set
            {
                this.ThrowIfReadOnly();
                this.termsAndConditions = value;
            }
        }

        public string ProviderSite
        {
            get => this.providerSite;
            set
            {
                this.ThrowIfReadOnly();
                this.providerSite = value;
            }
        }

        public bool IsActive
        {
            get => this.isActive;
            set
            {
                this.ThrowIfReadOnly();
                this.isActive = value;
            }
        }

        public string Title
        {
            get => this.title;
            set
            {
                this.ThrowIfReadOnly();
                this.title = value;
            }
        }

        public string Copyright
        {
            get => this.copyright;
            set
            {
                this.ThrowIfReadOnly();
                this.copyright = value;
            }
        }

        public ISet<string> DisabledLayers => this.disabledLayers;

        public bool InvertAxisOrientation
        {
            get => this.invertAxisOrientation;
            set
            {
                this.ThrowIfReadOnly();
                this.invertAxisOrientation = value;
            }
        }

        #endregion Properties

        #region Public methods and operators

        /// <summary>
        ///   Checks to see if <see cref="GeospatialServiceSettings"/> is the same as another instance of
        ///   <see cref="GeospatialServiceSettings"/>
        /// </summary>
        /// <param name="other">
        /// The other item.
        /// </param>
        /// <returns>
        /// true if the two objects are equal, false otherwise.
        /// </returns>
        public bool Equals(GeospatialServiceSettings other) => other != null && this.GetType() == other.GetType() && EqualsBuilder.AreEqual(this, other);

        public override bool Equals(object obj) => this.Equals(obj as GeospatialServiceSettings);

        /// <summary>
        ///   Checks to see if <see cref="GeospatialServiceSettings"/> is the same as another instance of a IGeospatialServiceSettings
        /// </summary>
        /// <param name="other">
        /// The other item.
        /// </param>
        /// <returns>
        /// true if the two objects are equal, false otherwise.
        /// </returns>
        public bool Equals(IGeospatialServiceSettings other) => GeospatialServiceSettingsMetadata.AreEqual(this, other);

        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());

        #endregion Public methods and operators

        #region Methods

        public GeospatialServiceSettings AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public GeospatialServiceSettings AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        #endregion Methods

        // Appended for 076: IGeospatialServiceSettings.AssociatedZoomLevel (not persisted).
        public int? AssociatedZoomLevel { get; set; }
    }
}
