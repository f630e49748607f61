using System;
using System.Collections.Generic;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Media.Styles
{
    /// <summary>
    /// The IShapeStyle equality comparer implementation.
    /// </summary>
    [Serializable]
    public sealed class ShapeStyleComparer : IEqualityComparer<IShapeStyle>
    {
        /// <summary>
        /// Lazy creates the single shared comparer on first use in a thread-safe way, and all
        /// callers receive the same instance.
        /// </summary>
        private static readonly Lazy<ShapeStyleComparer> InstanceFactory = new Lazy<ShapeStyleComparer>(() => new ShapeStyleComparer());

        /// <summary>
        /// Gets instance of ShapeStyleComparer that can be resused.
        /// </summary>
        public static ShapeStyleComparer Instance
        {
            get
            {
                return InstanceFactory.Value;
            }
        }

        /// <summary>
        /// Checks whether two shapes are equal.
        /// </summary>
        /// <param name="x">The first <see cref="IShapeStyle"/>.</param>
        /// <param name="y">The second <see cref="IShapeStyle"/>.</param>
        /// <returns>True if the shape styles are equal, otherwise False.</returns>
        public bool Equals(IShapeStyle x, IShapeStyle y)
        {
            // Equality is delegated to ShapeStyle.AreEqual, so this comparer and ShapeStyle.Equals
            // accept the same pairs, including null pairs.
            return ShapeStyle.AreEqual(x, y);
        }

        /// <summary>
        /// Gets the Hash code for an IShapeStyle.
        /// </summary>
        /// <param name="obj">the shape to get the hash code for.</param>
        /// <returns>An integer that represents the hash code.</returns>
        public int GetHashCode(IShapeStyle obj)
        {
            // obj is dereferenced without a check, so a null style throws here.
            var h = obj.StrokeColor.GetHashCode();
            // This hash mirrors ShapeStyle.GetHashCode field by field, so a dictionary keyed with
            // either one groups the same styles.
            h = (h * 31) ^ obj.StrokePattern.GetHashCode();
            h = (h * 31) ^ obj.StrokeThickness.GetHashCode();
            // ShadingPattern is left out of the hash. Styles that differ only in ShadingPattern
            // therefore share a hash and are told apart by Equals alone.
            h = (h * 31) ^ obj.ShadingColor.GetHashCode();
            // A null texture adds nothing, so a style without a texture still hashes.
            if (obj.Texture != null)
                h = (h * 31) ^ obj.Texture.GetHashCode();
            return h;
        }
    }
}
