using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Holds options for the generic ascii-file import.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(AsciiImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AsciiImportOptions : DomainObject, IAsciiImportOptions

    {
        #region Static fields

        private static readonly EqualsBuilder<AsciiImportOptions> EqualsBuilder;

        private static readonly HashCodeBuilder<AsciiImportOptions> HashCodeBuilder;

        #endregion

        #region Fields

        [System.Runtime.Serialization.DataMemberAttribute(Name="t")]
        private IAsciiImportTemplate template;

        #endregion

        #region Static Constructor

        static AsciiImportOptions()
        {
            EqualsBuilder = new EqualsBuilder<AsciiImportOptions>()
                .Include(p => p.Template);

            HashCodeBuilder = new HashCodeBuilder<AsciiImportOptions>()
                .Include(p => p.Template);
        }

        #endregion

        #region Constructors

        public AsciiImportOptions()
        {
        }

        public AsciiImportOptions(AsciiImportOptions other)
        {
            CloneFrom(other);
        }

        #endregion

        #region Properties

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IAsciiImportTemplate Template
        {
            get
            {
                return this.template; 
            }
            set
            {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                template = value; 
            }
        }

        #endregion

        #region Methods

        #region IEquatable<AsciiImportOptions> implementation

        /// <summary>
        /// Determines whether the specified AsciiImportOptions instance is equal to this instance.
        /// </summary>
        /// <param name="other">The value to compare to this instance.</param>
        /// <returns>
        /// true if this instance equals the specified AsciiImportOptions instance; otherwise,
        /// false.
        /// </returns>
        public bool Equals(AsciiImportOptions other)
        {
            if (other != null)
            {
                var type = other.GetType();
                if (type == this.GetType())
                    return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        #endregion

        #region Equals implementation

        /// <summary>
        /// Determines whether the specified object instance is equal to this instance.
        /// </summary>
        /// <param name="obj">The value to compare to this instance.</param>
        /// <returns>
        /// true if this instances equals the specified object instances; otherwise, false.
        /// </returns>
        public override bool Equals(Object obj)
        {
            return Equals(obj as AsciiImportOptions);
        }

        #endregion

        #region IEquatable<IAsciiImportOptions> implementation

        /// <summary>
        /// Determines whether the specified IAsciiImportOptions instance is equal to
        /// this instance.
        /// </summary>
        /// <param name="other">The value to compare to this instance</param>
        /// <returns>
        /// true if this instance equals the specified IAsciiImportOptions instance; otherwise,
        /// false.
        /// </returns>
        public bool Equals(IAsciiImportOptions other)
        {
            return AsciiImportOptionsMetadata.AreEqual(this, other);
        }

        #endregion

        #region GetHashCode implementation

        /// <summary>
        /// Returns a hash code value for this instance.
        /// </summary>
        /// <returns>
        /// A hash code value for this instance, suitable for use in hashing algorithms an
        /// data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode()); 
        }

        #endregion

        /// <summary>
        /// Make the current instance readonly.
        /// </summary>
        /// <returns>Current instance.</returns>
        public AsciiImportOptions AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Make the current instance constant.
        /// </summary>
        /// <returns>Current instance.</returns>
        public AsciiImportOptions AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Create a writable clone of this instance.
        /// </summary>
        /// <returns>A writable clone.</returns>
        public AsciiImportOptions CreateWritableClone()
        {
            return new AsciiImportOptions(this);
        }

        #endregion
    }
}
