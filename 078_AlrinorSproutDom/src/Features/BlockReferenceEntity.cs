using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Metadata provider for a Domain Object
    /// </summary>
    [MetadataType(typeof(BlockReferenceMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BlockReferenceEntity : 
        FeatureEntity, 
        IBlockReference
    {
        #region Private fields
        
        private static EqualsBuilder<BlockReferenceEntity> EqualsBuilder;
        private static HashCodeBuilder<BlockReferenceEntity> HashCodeBuilder;
        [DataMember(Name = "at")]
        private IBlockAttributeTransformations attributeTransformations;
        [DataMember(Name = "a")]
        private List<IBlockAttribute> attributes;
        [DataMember(Name = "B")]
        private IBlock block;
        [DataMember(Name = "bt")]
        private Matrix4D blockTransform;
        #endregion

        static BlockReferenceEntity()
        {
            EqualsBuilder = new EqualsBuilder<BlockReferenceEntity>()
                .Include(x => x.AttributeTransformations)
                .Include(x => x.Block)
                .Include(x => x.BlockTransform)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<BlockReferenceEntity>()
                .Include(x => x.AttributeTransformations)
                .Include(x => x.Block)
                .Include(x => x.BlockTransform)
                .Compile();
        }

        #region IBlockReference
        
        #region Property - AttributeTransformations
        /// <summary>
        /// Transformations that shall be applied to the block attributes.
        /// </summary>
        public IBlockAttributeTransformations AttributeTransformations
        {
            get { return attributeTransformations; }
            set
            {
                ThrowIfReadOnly();
                attributeTransformations = value;
            }
        }
        #endregion

        #region Property - Attributes
        /// <summary>
        /// Overridden block attributes.
        /// </summary>
        public List<IBlockAttribute> Attributes
        {
            get { return attributes; }
            set
            {
                ThrowIfReadOnly();
                attributes = value;
            }
        }
        #endregion

        #region Property - Block
        /// <summary>
        /// Reference to parent block.
        /// </summary>
        public IBlock Block
        {
            get { return block; }
            set
            {
                ThrowIfReadOnly();
                block = value;
            }
        }
        #endregion

        #region Property - BlockTransform
        /// <summary>
        /// Transformation that is applied to the whole block.
        /// </summary>
        public Matrix4D BlockTransform
        {
            get { return blockTransform; }
            set
            {
                ThrowIfReadOnly();
                blockTransform = value;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(BlockReferenceEntity other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as BlockReferenceEntity);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object.
        /// </summary>
        /// <param name="other">A <see cref='IBlockReference' />An object to compare with this object.</param>
        public bool Equals(IBlockReference other)
        {
            return BlockReferenceMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Set this instance to be read only.
        /// </summary>
        /// <returns></returns>
        public BlockReferenceEntity AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }
        
        /// <summary>
        /// Set this instance to be constant.
        /// </summary>
        /// <returns></returns>
        public BlockReferenceEntity AsConstant()
        {
            MakeConstant();

            return this;
        }
        
        /// <summary>
        /// Create a clone of this entity, without being read-only or constant.
        /// </summary>
        /// <returns></returns>
        public BlockReferenceEntity CreateWritableClone()
        {
            return new BlockReferenceEntity(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref='Alrinor.Sprout.Dom.Features.BlockReferenceEntity'/> class
        /// </summary>
        public BlockReferenceEntity()
        {
            blockTransform = Matrix4D.Identity;
        }

        /// <summary>
        /// Clone construction
        /// </summary>
        /// <param name="other"></param>
        public BlockReferenceEntity(BlockReferenceEntity other)
        {
            blockTransform = Matrix4D.Identity;
            CloneFrom(other);
        }
        #endregion
        #endregion

        #region IFeature
        /// <summary>
        /// Gets and sets the shape. Shape is the business object for the feature.
        /// </summary>
        public override Geometry.Contracts.IShape Shape 
        {
            get 
            {
                IBlock block = this.Block;
                if (block != null)
                {
                    return block.Shape;
                }
                return null;
            }
            set
            {
                throw new InvalidOperationException(nameof(value) + " cannot be set on a " + nameof(BlockReferenceEntity));
            }
        }
        #endregion
    }
}
