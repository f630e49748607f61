using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>Dom class CoordinateSystemManagerSettings</summary>
    [System.Serializable]
    [Alrinor.Sprout.Model.MetadataType(typeof(CoordinateSystemManagerSettingsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class CoordinateSystemManagerSettings : PersistenceSettings, ICoordinateSystemManagerSettings, Alrinor.Sprout.Model.IMetadataProvider, IEquatable<ICoordinateSystemManagerSettings>, IEquatable<CoordinateSystemManagerSettings>
    {
        /// <summary>The unit settings.</summary>
        [DataMember(Name = "us")]
        private IUnitSettings unitSettings;
        
        /// <summary>Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemManagerSettings"/> class.</summary>
        public CoordinateSystemManagerSettings()
        {
            this.unitSettings = new global::Alrinor.Sprout.Dom.Persistence.Settings.UnitSettings();
        }

        /// <summary>See <see cref="Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemManagerSettings.UnitSettings"/></summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                return this.unitSettings;
            }
            set
            {
                // general checks
                this.ThrowIfReadOnly();

                // property constraint checks
                Alrinor.Sprout.Model.Constraints.NotNullConstraint.ThrowIfNotSatisfied(value);
                this.unitSettings = value;
            }
        }

        /// <summary>See <see cref="IEquatable&lt;CoordinateSystemManagerSettings&gt;.Equals"/></summary>
        public bool Equals(CoordinateSystemManagerSettings other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return CoordinateSystemManagerSettings.EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>This method checks for inheritance and the properties values. Returns True in case of equality.</summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>Returns True if both implement the same properties and the values are the same.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as global::Alrinor.Sprout.Dom.Persistence.Settings.CoordinateSystemManagerSettings);
        }
        /// <summary> IEquatable of the interface</summary>
        /// <param name="other">Value indicating whether this instance and other are equal.</param>
        /// <returns>Returns true if both have the same properties and values.</returns>
        public bool Equals(ICoordinateSystemManagerSettings other)
        {
            return CoordinateSystemManagerSettingsMetadata.AreEqual(this, other);
        }

        /// <summary>Computes and Returns the hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return CoordinateSystemManagerSettings.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        /// <summary>See <see cref="DomainObject.MakeReadOnly"/></summary>
        public CoordinateSystemManagerSettings AsReadOnly()
        {
            ((DomainObject)this).MakeReadOnly();
            return this;
        }
        
        /// <summary>See <see cref="DomainObject.MakeConstant"/></summary>
        public CoordinateSystemManagerSettings AsConstant()
        {
            ((DomainObject)this).MakeConstant();
            return this;
        }
        
        /// <summary>Returns an instance that is read-only and contains all properties with their metadata defaults.</summary>
        public static CoordinateSystemManagerSettings Default
        {
            get
            {
                return CoordinateSystemManagerSettings.DefaultSettingsField;
            }
        }
        
        /// <summary>Gets the key under which these settings are stored.</summary>
        public override string SettingsKey
        {
            get
            {
                return "CoordinateSystemSettings";
            }
        }

            
        /// <summary>Equality method which is based on all the properties.</summary>
        private static Alrinor.Sprout.Utility.EqualsBuilder<CoordinateSystemManagerSettings> EqualsBuilder;
        
        /// <summary>Hash code method which is based on all the properties.</summary>
        private static Alrinor.Sprout.Utility.HashCodeBuilder<CoordinateSystemManagerSettings> HashCodeBuilder;
        
        /// <summary>Default settings with metadata defaults.</summary>
        private static readonly CoordinateSystemManagerSettings DefaultSettingsField;

        static CoordinateSystemManagerSettings()
        {
            CoordinateSystemManagerSettings.EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<CoordinateSystemManagerSettings>().Include<Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>(((Expression<Func<CoordinateSystemManagerSettings, IUnitSettings>>)(_ => _.UnitSettings)));
            CoordinateSystemManagerSettings.HashCodeBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<CoordinateSystemManagerSettings>().Include<Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>(((Expression<Func<CoordinateSystemManagerSettings, IUnitSettings>>)(_ => _.UnitSettings)));
            CoordinateSystemManagerSettings.DefaultSettingsField = new CoordinateSystemManagerSettings().AsReadOnly();
        }
    }
}
