/*
 * Serves embedded resources as content streams, looking each asset name up in the Resource manager
 * and wrapping byte-array entries in a memory stream.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry {
    using System;
    using System.IO;
    using SharpDX.Toolkit.Content;


    internal sealed class ResourceContentResolver : IContentResolver {
        #region Public Properties
        public bool Exists(String assetName) => Resource.ResourceManager.GetObject(assetName) is not null;

        public Stream Resolve(String assetName) {
            // Resolve returns null when the entry is missing or is not a byte array, even though
            // Exists reports true for any non-null entry.
            if (Resource.ResourceManager.GetObject(assetName) is Byte[] bytes) {
                return new MemoryStream(bytes);
            }

            return null;
        }

        #endregion
    }
}
