using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Model;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Extensions;
using System.Linq;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// A sub object appended to a text block to describe the text block content.
    /// </summary>
    [Serializable]
#pragma warning disable CS0612,CS0618
    [MetadataTypeAttribute(typeof(BlockAttributeMetadata))]
#pragma warning restore CS0612,CS0618
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
#line default
#line hidden
    public sealed class BlockAttribute : BlockText, IBlockAttribute
    {
        #region Column

        [DataMember(Name = "ck")]
        private String contentKind;

        #endregion

        #region Column

        [DataMember(Name = "mca")]
        private String mappedCodeAttribute;

        #endregion

        #region Properties

        public String ContentKind
        {
            get
            {
                return contentKind;
            }

            set
            {
                ThrowIfReadOnly();
                contentKind = value;
            }
        }



        public String MappedCodeAttribute
        {
            get
            {
                return mappedCodeAttribute;
            }

            set
            {
                ThrowIfReadOnly();
                mappedCodeAttribute = value;
            }
        }




        #endregion


        #region Constructors


        /// <summary>
        /// Create a <see cref="BlockAttribute"/>.
        /// </summary>
        public BlockAttribute()
        {
            
        }

        /// <summary>
        /// Clone a <see cref="BlockAttribute"/>.
        /// </summary>
        public BlockAttribute(BlockAttribute other)
        {
            CloneFrom(other);
        }
        #endregion

        #region Equality Members

        /// <summary>
        /// Returns whether this instance is equal to the specified value.
        /// </summary>
        /// <param name="other">
        /// Another value.
        /// </param>
        /// <returns>
        /// Returns true if this instance is equal to the <paramref name="other"/>
        /// parameter, otherwise false.
        /// </returns>
        public bool Equals(BlockAttribute other)
        {
            if (base.Equals(other as BlockText))
            {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        /// <summary>
        /// Returns whether this instance is equal to the specified value.
        /// </summary>
        /// <param name="obj">
        /// Another value.
        /// </param>
        /// <returns>
        /// Returns true if this instance is equal to the <paramref name="obj"/>
        /// parameter, otherwise false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as BlockAttribute);
        }

        /// <summary>
        /// Returns whether this instance is equal to the specified domain object.
        /// </summary>
        /// <param name="other">
        /// Another domain object.
        /// </param>
        /// <returns>
        /// Returns true if this instance is equal to the <paramref name="other"/>
        /// parameter, otherwise false.
        /// </returns>
        public bool Equals(IBlockAttribute other)
        {
            return BlockAttributeMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Computes the hash code of this instance.
        /// </summary>
        /// <returns>
        /// Returns the computed hash code.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        #endregion

        #region Methods


        /// <summary>
        /// Make this instance a read only instance.
        /// </summary>
        /// <returns>
        /// Returns the read only instance.
        /// </returns>
        public BlockAttribute AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }


        /// <summary>
        /// Make this instance a constant instance.
        /// </summary>
        /// <returns>
        /// Returns the constant instance.
        /// </returns>
        public BlockAttribute AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Create a writable clone from this instance.
        /// </summary>
        /// <returns>
        /// Returns the clone.
        /// </returns>
        public BlockAttribute CreateWritableClone()
        {
            return new BlockAttribute(this);
        }
        #endregion

        #region EqualsBuilder, HashCodeBuilder

        private static EqualsBuilder<BlockAttribute> EqualsBuilder =
            new EqualsBuilder<BlockAttribute>()
#pragma warning disable CS0612,CS0618
            .Include(_ => _.ContentKind)
            .Include(_ => _.MappedCodeAttribute)
#pragma warning restore CS0612,CS0618
            .Compile();

        private static HashCodeBuilder<BlockAttribute> HashCodeBuilder =
            new HashCodeBuilder<BlockAttribute>()
#pragma warning disable CS0612,CS0618
            .Include(_ => _.ContentKind)
            .Include(_ => _.MappedCodeAttribute)
#pragma warning restore CS0612,CS0618
            .Compile();


        #endregion
    }
}
