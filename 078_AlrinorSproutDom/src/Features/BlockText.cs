namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Block text.
    /// </summary>
    [MetadataType(typeof(BlockTextMetadata))]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class BlockText : DomainObject, IBlockText, IEquatable<IBlockText>, IEquatable<BlockText>
    {
        #region Fields

        private static EqualsBuilder<BlockText> EqualsBuilder;

        private static HashCodeBuilder<BlockText> HashCodeBuilder;

        [DataMember(Name = "t")]
        private string tag;

        [DataMember(Name = "f")]
        private IFeature feature;

        [DataMember(Name = "m")]
        private BlockAttributeMode mode;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockText"/> class.
        /// </summary>
        protected BlockText()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockText"/> class.
        /// </summary>
        /// <param name="other">Other.</param>
        protected BlockText(BlockText other)
        {
            this.CloneFrom(other);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public string Tag

        {
            get { return this.tag; }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);
                this.tag = value;
            }
        }

        /// <summary>
        /// Gets or sets the feature.
        /// </summary>
        /// <value>The feature.</value>
        public IFeature Feature
        {
            get { return this.feature; }

            set
            {
                this.ThrowIfReadOnly();
                IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(IFeature));
                this.feature = value;
            }
        }

        /// <summary>
        /// Gets or sets the attribute mode.
        /// </summary>
        /// <value>The mode.</value>
        public BlockAttributeMode Mode
        {
            get { return this.mode; }

            set
            {
                this.ThrowIfReadOnly();
                this.mode = value;
            }
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public bool Equals(BlockText other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return this.Equals(obj as BlockText);
        }

        /// <inheritdoc />
        public bool Equals(IBlockText other)
        {
            return BlockTextMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        #endregion
    }
}
