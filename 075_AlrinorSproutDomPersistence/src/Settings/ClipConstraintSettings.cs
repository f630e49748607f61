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
    /// The settings needed for Clip business logic
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ClipConstraintSettingsMetadata))]
    public class ClipConstraintSettings : PersistenceSettings, IClipConstraintSettings, IMetadataProvider, IEquatable<IClipConstraintSettings>, IEquatable<ClipConstraintSettings>
    {
        private static readonly ClipConstraintSettings DefaultSettingsField;

        private static EqualsBuilder<ClipConstraintSettings> EqualsBuilder;
        private static HashCodeBuilder<ClipConstraintSettings> HashCodeBuilder;

        [DataMember(Name = "c")]
        private List<ClipConstraints.IClipConstraint> clipConstraints;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipConstraintSettings"/> class.
        /// </summary>
        public ClipConstraintSettings() 
        {
            this.clipConstraints = new List<ClipConstraints.IClipConstraint>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipConstraintSettings"/> class
        /// from the content of the given DomainObject. All the preoperties are copied
        /// from the given instance.
        /// </summary>
        /// <param name="other">The ClipConstraintSettings object to copy.</param>
        public ClipConstraintSettings(ClipConstraintSettings other) 
            : this() 
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets the clip constraints.
        /// </summary>
        /// <value>
        /// The clip constraints.
        /// </value>
        public List<ClipConstraints.IClipConstraint> ClipConstraints
        {
            get
            {
                return this.clipConstraints;
            }
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other">The settings to compare to this instance.</param>
        /// <returns>True if the object is equal, otherwise false.</returns>
        public bool Equals(ClipConstraintSettings other) 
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
            return this.Equals(obj as ClipConstraintSettings);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other">The settings to compare to this instance.</param>
        /// <returns>True if the object is equal, otherwise false.</returns>
        public bool Equals(IClipConstraintSettings other)
        {
            return ClipConstraintSettingsMetadata.AreEqual(this, other);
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
        public ClipConstraintSettings AsReadOnly() 
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Converts this instance to a constant instance.
        /// </summary>
        public ClipConstraintSettings AsConstant() 
        {
            this.MakeConstant();

            return this;
        }

        /// <summary>
        /// Gets the default datasource for this type of settings class.
        /// </summary>
        public static ClipConstraintSettings Default 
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
                return "http://schemas.alrinor-geosystems.com/Sprout/Dom/Persistence/Settings/1.0.0.0/ClipConstraintSettings";
            }
        }

        #region Static initialize

        /// <summary>
        /// Initializes static members of the <see cref="ClipConstraintSettings"/> class.
        /// </summary>
        static ClipConstraintSettings() 
        {
            HashCodeBuilder = new HashCodeBuilder<ClipConstraintSettings>()
                .Include(p => p.ClipConstraints)
            .Compile();

            EqualsBuilder = new EqualsBuilder<ClipConstraintSettings>()
                .Include(p => p.ClipConstraints)
            .Compile();

            DefaultSettingsField = new ClipConstraintSettings().AsReadOnly();
        }

        #endregion
    }
}
