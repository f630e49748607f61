namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Attribute definition object
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    [MetadataType(typeof(BlockAttributeDefinitionMetadata))]
    public sealed class BlockAttributeDefinition : BlockText, IBlockAttributeDefinition, IEquatable<IBlockAttributeDefinition>, IEquatable<BlockAttributeDefinition>
    {
        #region Fields
        private static EqualsBuilder<BlockAttributeDefinition> EqualsBuilder;

        private static HashCodeBuilder<BlockAttributeDefinition> HashCodeBuilder;

        [DataMember(Name = "p")]
        private string prompt;

        [DataMember(Name = "d")]
        private string @default;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes the <see cref="BlockAttributeDefinition"/> class.
        /// </summary>
        static BlockAttributeDefinition()
        {
            BlockAttributeDefinition.EqualsBuilder = new EqualsBuilder<BlockAttributeDefinition>()
                .Include(o => o.Prompt)
                .Include(o => o.Default)
                .Compile();
            BlockAttributeDefinition.HashCodeBuilder = new HashCodeBuilder<BlockAttributeDefinition>()
                .Include(o => o.Prompt)
                .Include(o => o.Default)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockAttributeDefinition"/> class.
        /// </summary>
        public BlockAttributeDefinition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockAttributeDefinition"/> class.
        /// </summary>
        /// <param name="other">Other.</param>
        public BlockAttributeDefinition(BlockAttributeDefinition other)
        {
            this.CloneFrom(other);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the prompt.
        /// </summary>
        /// <value>The prompt.</value>
        public string Prompt

        {
            get { return this.prompt; }

            set
            {
                this.ThrowIfReadOnly();
                this.prompt = value;
            }
        }

        /// <summary>
        /// Gets or sets the default value
        /// </summary>
        /// <value>The default value</value>
        public string Default
        {
            get { return this.@default; }

            set
            {
                this.ThrowIfReadOnly();
                this.@default = value;
            }
        }
        #endregion

        #region Methods

        /// <inheritdoc />
        public bool Equals(BlockAttributeDefinition other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return BlockAttributeDefinition.EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return this.Equals(obj as BlockAttributeDefinition);
        }

        /// <inheritdoc />
        public bool Equals(IBlockAttributeDefinition other)
        {
            return BlockAttributeDefinitionMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Return this instance as a read only.
        /// </summary>
        /// <returns>A read only</returns>
        public BlockAttributeDefinition AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Return this instance as a constant.
        /// </summary>
        /// <returns>A constant</returns>
        public BlockAttributeDefinition AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        /// <summary>
        /// Create a writable copy of this instance.
        /// </summary>
        /// <returns>A writable clone</returns>
        public BlockAttributeDefinition CreateWritableClone()
        {
            return new BlockAttributeDefinition(this);
        }
        #endregion
    }
}
#pragma warning restore 169
