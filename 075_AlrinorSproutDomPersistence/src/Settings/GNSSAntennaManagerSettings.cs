namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///Setting for the GNSSAntennaManager.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAntennaManagerSettingsMetadata))]
    public class GNSSAntennaManagerSettings : PersistenceSettings, IGNSSAntennaManagerSettings, IMetadataProvider, IEquatable<IGNSSAntennaManagerSettings>, IEquatable<GNSSAntennaManagerSettings>
    {
        private static readonly GNSSAntennaManagerSettings DefaultSettingsField;

        private static EqualsBuilder<GNSSAntennaManagerSettings> EqualsBuilder;
        private static HashCodeBuilder<GNSSAntennaManagerSettings> HashCodeBuilder;

        [DataMember(Name = "us")]
        private IUnitSettings unitSettings;

        /// <summary>
        /// Gets the default datasource for this type of settings class.
        /// </summary>
        public static GNSSAntennaManagerSettings Default 
        {
            get
            {
                return DefaultSettingsField;
            }
        }

        /// <summary>
        /// Gets the .NET code identifier that uniquely identifies the type of the
        /// settings object.
        /// </summary>
        /// <value>
        /// The settings key.
        /// </value>
        public override string SettingsKey 
        {
            get
            {
                return "http://schemas.alrinor-geosystems.com/dorvotor/Alrinor.Sprout.Dom.Persistence/Settings/1.0.0.0/GNSSAntennaManagerSettings";
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaManagerSettings"/> class.
        /// </summary>
        public GNSSAntennaManagerSettings() 
        {
            this.unitSettings = new UnitSettings();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaManagerSettings"/> class
        /// from the content of the given DomainObject. All the preoperties are copied
        /// from the given instance.
        /// </summary>
        /// <param name="other">The GNSSAntennaManagerSettings object to copy.</param>
        public GNSSAntennaManagerSettings(GNSSAntennaManagerSettings other) 
            : this() 
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the unit settings.
        /// </summary>
        /// <value>
        /// The unit settings.
        /// </value>
        public IUnitSettings UnitSettings 
        {
            get
            {
                return this.unitSettings;
            }

            set
            {
                this.ThrowIfReadOnly();

                NotNullConstraint.ThrowIfNotSatisfied(value);

                this.unitSettings = value;
            }
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other">The settings to compare to this instance.</param>
        /// <returns>True if the object is equal, otherwise false.</returns>
        public bool Equals(GNSSAntennaManagerSettings other) 
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>True if the object is equal, otherwise false.</returns>
        public override bool Equals(object obj) 
        {
            return this.Equals(obj as GNSSAntennaManagerSettings);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other">The settings to compare to this instance.</param>
        /// <returns>True if the object is equal, otherwise false.</returns>
        public bool Equals(IGNSSAntennaManagerSettings other)
        {
            return GNSSAntennaManagerSettingsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Converts this instance to a readonly instance.
        /// </summary>
        public GNSSAntennaManagerSettings AsReadOnly() 
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Converts this instance to a constant instance.
        /// </summary>
        public GNSSAntennaManagerSettings AsConstant() 
        {
            this.MakeConstant();

            return this;
        }

        #region Static initialize

        /// <summary>
        /// Initializes static members of the <see cref="GNSSAntennaManagerSettings"/> class.
        /// </summary>
        static GNSSAntennaManagerSettings() 
        {
            HashCodeBuilder = new HashCodeBuilder<GNSSAntennaManagerSettings>()
                .Include(p => p.UnitSettings)
            .Compile();

            EqualsBuilder = new EqualsBuilder<GNSSAntennaManagerSettings>()
                .Include(p => p.UnitSettings)
            .Compile();

            DefaultSettingsField = new GNSSAntennaManagerSettings().AsReadOnly();
        }

        #endregion
    }
}
