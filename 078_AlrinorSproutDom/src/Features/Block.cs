#region Using Directives

using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using System.Linq.Expressions;

#endregion

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Class Block
    /// </summary>
    [Serializable]
    [MetadataType(typeof(BlockMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Block : Groupable, IContainsShape, IBlock, IMetadataProvider, IEquatable<IBlock>, IEquatable<Block>
    {
        #region Fields

        /// <summary>
        /// Name field

        /// </summary>
        [DataMember(Name="n")]
        private string name;

        /// <summary>
        /// Description field
        /// </summary>
        [DataMember(Name="d")]
        private string description;

        /// <summary>
        /// AttributeDefinitions field
        /// </summary>
        [DataMember(Name="ad")]
        private List<IBlockAttributeDefinition> attributeDefinitions;

        /// <summary>
        /// Origin field
        /// </summary>
        [DataMember(Name="o")]
        private Vector3D origin;

        /// <summary>
        /// Shape field
        /// </summary>
        [DataMember(Name="S")]
        private IShape shape;

        /// <summary>
        /// CRS field
        /// </summary>
        [DataMember(Name="c")]
        private ICoordinateReferenceSystem cRS;

        /// <summary>
        /// Style field
        /// </summary>
        [DataMember(Name="Y")]
        private IFeatureStyle style;

        /// <summary>
        /// PreviewThumbnail field
        /// </summary>
        [DataMember(Name="pt")]
        private byte[] previewThumbnail;

        private static EqualsBuilder<Block> EqualsBuilder;

        private static HashCodeBuilder<Block> HashCodeBuilder;

        #endregion

        #region Construction

        static Block()
        {
            EqualsBuilder = new EqualsBuilder<Block>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.Origin)
                .Include(x => x.CRS)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<Block>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.Origin)
                .Include(x => x.CRS)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Block" /> class.
        /// </summary>
        public Block()
        {
            // define complex values

            cRS = new CoordinateReferenceSystem();

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Block" /> class from a given source.
        /// </summary>
        /// <param name="other">
        /// Source of data.
        /// </param>
        public Block(Block other)
        {
            // define complex values

            cRS = new CoordinateReferenceSystem();

            this.CloneFrom(other);
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);
                name = value;

                
            }
        }

        /// <inheritdoc />
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                this.ThrowIfReadOnly();
                description = value;

                
            }
        }

        /// <inheritdoc />
        public List<IBlockAttributeDefinition> AttributeDefinitions
        {
            get
            {
                return attributeDefinitions;
            }

            set
            {
                this.ThrowIfReadOnly();
                attributeDefinitions = value;

                
            }
        }

        /// <inheritdoc />
        public Vector3D Origin
        {
            get
            {
                return origin;
            }

            set
            {
                this.ThrowIfReadOnly();
                origin = value;
            }
        }

        /// <inheritdoc />
        public IShape Shape
        {
            get
            {
                return shape;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                shape = value;
            }
        }

        /// <inheritdoc />
        public ICoordinateReferenceSystem CRS
        {
            get
            {
                return cRS;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                cRS = value;
            }
        }

        /// <inheritdoc />
        public IFeatureStyle Style
        {
            get
            {
                return style;
            }

            set
            {
                this.ThrowIfReadOnly();
                style = value;
            }
        }

        /// <inheritdoc />
        public byte[] PreviewThumbnail
        {
            get
            {
                return previewThumbnail;
            }

            set
            {
                this.ThrowIfReadOnly();
                previewThumbnail = value;
                
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>true if this object's properties are equal to the values in the given object</returns>
        public bool Equals(Block other)
        {
            return base.Equals((Groupable)other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as Block);
        }

        /// <summary>
        /// Returns a value indicating whether the current IBlock instance is
        /// value equal to another IBlock object.
        /// </summary>
        /// <param name="other">
        /// An object to compare with this object.
        /// </param>
        /// <returns>
        /// True if the current IBlock instance is value equal to <paramref name="other"/>;
        /// otherwise false.
        /// </returns>
        public bool Equals(IBlock other)
        {
            return BlockMetadata.AreEqual(this, other);
        }


        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
                
        /// <inheritdoc />
        public Block AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <inheritdoc />
        public Block AsConstant()
        {
            MakeConstant();

            return this;
        }

        /// <inheritdoc />
        public Block CreateWritableClone()
        {
            return new Block(this);
        }

        #endregion
    }
}
