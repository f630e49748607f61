namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(BlockReferenceMetadata))]
    public sealed class BlockReference : Feature, IBlockReference
    {
        private static readonly EqualsBuilder<BlockReference> EqualsBuilder;
        private static readonly HashCodeBuilder<BlockReference> HashCodeBuilder;

        [DataMember(Name = "at")]
        private IBlockAttributeTransformations attributeTransformations;

        [DataMember(Name = "a")]
        private List<IBlockAttribute> attributes;

        [DataMember(Name = "B")]
        private IBlock block;

        [DataMember(Name = "bt")]
        private Matrix4D blockTransform;

        public BlockReference()
        {
            this.blockTransform = Matrix4D.Identity;
        }

        public BlockReference(BlockReference other)
        {
            this.blockTransform = Matrix4D.Identity;
            this.CloneFrom(other);
        }

        public override IShape Shape
        {
            get
            {
                IBlock block = this.Block;
                return block == null ? null : block.Shape;
            }
            set
            {
                throw new InvalidOperationException(Strings.SHAPE_ASSIGNMENT_NOT_ALLOWED);
            }
        }

        public IBlockAttributeTransformations AttributeTransformations
        {
            get { return this.attributeTransformations; }
            set
            {
                this.ThrowIfReadOnly();
                this.attributeTransformations = value;
            }
        }

        public List<IBlockAttribute> Attributes
        {
            get { return this.attributes; }
            set
            {
                this.ThrowIfReadOnly();
                this.attributes = value;
            }
        }

        public IBlock Block
        {
            get { return this.block; }
            set
            {
                this.ThrowIfReadOnly();
                this.block = value;
            }
        }

        public Matrix4D BlockTransform
        {
            get { return this.blockTransform; }
            set
            {
                this.ThrowIfReadOnly();
                this.blockTransform = value;
            }
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as BlockReference);
        }

        public bool Equals(BlockReference other)
        {
            return base.Equals((Feature)other) && EqualsBuilder.AreEqual(this, other);
        }

        public bool Equals(IBlockReference other)
        {
            return BlockReferenceMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public BlockReference AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public BlockReference AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public BlockReference CreateWritableClone()
        {
            return new BlockReference(this);
        }

        static BlockReference()
        {
            HashCodeBuilder<BlockReference> hashCodeBuilder = new HashCodeBuilder<BlockReference>();
            ParameterExpression obj = Expression.Parameter(typeof(BlockReference), "obj");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<BlockReference, IBlockAttributeTransformations>>(
                    Expression.Property(obj, typeof(BlockReference).GetMethod("get_AttributeTransformations")), obj));
            obj = Expression.Parameter(typeof(BlockReference), "obj");
            hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<BlockReference, IBlock>>(Expression.Property(obj,
                        typeof(BlockReference).GetMethod("get_Block")), obj));
            obj = Expression.Parameter(typeof(BlockReference), "obj");
            HashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<BlockReference, Matrix4D>>(
                    Expression.Property(obj, typeof(BlockReference).GetMethod("get_BlockTransform")), obj))
                .Compile();
            EqualsBuilder<BlockReference> equalsBuilder = new EqualsBuilder<BlockReference>();
            obj = Expression.Parameter(typeof(BlockReference), "obj");
            EqualsBuilder<BlockReference> equalsBuilder1 = equalsBuilder.Include(Expression.Lambda<Func<BlockReference, IBlockAttributeTransformations>>(
                    Expression.Property(obj, typeof(BlockReference).GetMethod("get_AttributeTransformations")), obj));
            obj = Expression.Parameter(typeof(BlockReference), "obj");
            EqualsBuilder<BlockReference> equalsBuilder2 = equalsBuilder1.Include(Expression.Lambda<Func<BlockReference, IBlock>>(
                    Expression.Property(obj, typeof(BlockReference).GetMethod("get_Block")), obj));
            obj = Expression.Parameter(typeof(BlockReference), "obj");
            EqualsBuilder = equalsBuilder2.Include(Expression.Lambda<Func<BlockReference, Matrix4D>>(
                    Expression.Property(obj, typeof(BlockReference).GetMethod("get_BlockTransform")), obj))
                .Compile();
        }
    }
}
