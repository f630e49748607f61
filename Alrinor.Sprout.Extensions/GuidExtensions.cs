namespace Alrinor.Sprout.Extensions
{
    using System;

    /// <summary>
    /// Combining identifiers.
    /// </summary>
    public static class GuidExtensions
    {
        /// <summary>
        /// The byte-wise exclusive or of the two identifiers; the same for either order.
        /// </summary>
        public static Guid Xor(this Guid guid, Guid other)
        {
            var bytes = guid.ToByteArray();
            var otherBytes = other.ToByteArray();
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= otherBytes[i];
            }

            return new Guid(bytes);
        }
    }
}
