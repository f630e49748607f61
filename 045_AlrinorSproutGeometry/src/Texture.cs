#region Using Directives

using System;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

#endregion

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a texture.
    /// </summary>
    public class Texture
    {
        #region Fields

        /// <summary>
        /// Both fields stay null until their setters run; the setters reject null, so once set they
        /// can never be cleared.
        /// </summary>
        private object source;

        private Func<IPoint2, Vector2D> textureTransform;

        #endregion
        /// <summary>
        /// Gets or sets an unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        private string id;
        /// <summary>
        /// Id has no null check, unlike Source and TextureTransform.
        /// </summary>
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the source of this texture.
        /// </summary>
        /// <value>The source.</value>
        public object Source
        {
            get
            {
                return this.source;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                this.source = value;
            }
        }

        /// <summary>
        /// Maps a 2D point to its texture coordinate.
        /// </summary>
        public Func<IPoint2, Vector2D> TextureTransform
        {
            get
            {
                return this.textureTransform;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                this.textureTransform = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(Texture other)
        {
            // Equality and hashing both go through the same comparer, so they stay consistent with
            // each other.
            return TextureComparer.Instance.Equals(this, other);
        }

        // ReSharper disable NonReadonlyFieldInGetHashCode
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash depends on mutable state, so a texture changed after being added to a
            // hashed collection may no longer be found there.
            return TextureComparer.Instance.GetHashCode(this);
        }
        #endregion
    }
}
