/*
 * Specializes the pooled chunked collection for unmanaged element types. Its copy step moves
 * elements with the native memcpy instead of element-by-element assignment.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry {
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility.Collections;


    [Serializable]
    internal sealed class XnaCollection<T> : PooledChunkedCollection<T> where T : unmanaged {
        #region Constructors and Destructors

        public XnaCollection() {}

        public XnaCollection(Int32 chunkSize) : base(chunkSize) {}

        public XnaCollection(IEnumerable<T> enumerable) : base(enumerable) {}

        public XnaCollection(Int32 chunkSize, IEnumerable<T> enumerable) : base(chunkSize, enumerable) {}

        #endregion

        #region Methods

        /// <summary>
        /// Every copy that the base collection routes through Copy becomes a single raw byte copy.
        /// </summary>
        protected override void Copy(T[] sourceArray, Int32 sourceIndex, T[] destinationArray, Int32 destinationIndex,
                                     Int32 length)
            => MemCpy(sourceArray, sourceIndex, destinationArray, destinationIndex, length);

        private static unsafe void MemCpy(T[] sourceArray, Int32 sourceIndex, T[] destinationArray,
                                          Int32 destinationIndex, Int32 length) {
            // Both arrays are pinned through their first element, so neither may be empty. The
            // indices are element offsets, and the byte count is length times sizeof(T). For
            // example, copying 10 elements of a 12-byte struct passes 120 bytes.
            fixed (T* source = &sourceArray[0]) {
                fixed (T* destination = &destinationArray[0]) {
                    NativeMethods.memcpy(new IntPtr(destination + destinationIndex),
                                         new IntPtr(source + sourceIndex),
                                         (UIntPtr) (length * sizeof(T)));
                }
            }
        }

        #endregion
    }
}
