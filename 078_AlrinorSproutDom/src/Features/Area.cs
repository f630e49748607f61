using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Extensions;
using System.Linq;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// An area.
    /// </summary>
    [Serializable]
#pragma warning disable CS0612,CS0618
    [MetadataTypeAttribute(typeof(AreaMetadata))]
#pragma warning restore CS0612,CS0618
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
#line default
#line hidden
    public sealed class Area : FeatureEntity, IArea
    {
        #region Properties


        /// <summary>
        /// Returns the shape of this feature.
        /// </summary>
        public override IShape Shape
        {
            get
            {
                return base.Shape;
            }
            set
            {
                if (!IsValidShape(value))
                {
                    throw new ArgumentException("Shape");
                }

                base.Shape = value;
            }

        }

        /// <summary>
        /// Returns whether a given shape is a valid Shape.
        /// </summary>
        public static bool IsValidShape(IShape shape)
        {
            return shape is IFace ;
        }


        #endregion


        #region Constructors


        /// <summary>
        /// Create a <see cref="Area"/>.
        /// </summary>
        public Area()
        {
            
        }

        /// <summary>
        /// Clone a <see cref="Area"/>.
        /// </summary>
        public Area(Area other)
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
        public bool Equals(Area other)
        {
            if (base.Equals(other as FeatureEntity))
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
            return Equals(obj as Area);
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
        public bool Equals(IArea other)
        {
            return AreaMetadata.AreEqual(this, other);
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
        public Area AsReadOnly()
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
        public Area AsConstant()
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
        public Area CreateWritableClone()
        {
            return new Area(this);
        }
        #endregion

        #region EqualsBuilder, HashCodeBuilder

        private static EqualsBuilder<Area> EqualsBuilder =
            new EqualsBuilder<Area>()
            .Compile();

        private static HashCodeBuilder<Area> HashCodeBuilder =
            new HashCodeBuilder<Area>()
            .Compile();


        #endregion
    }
}
