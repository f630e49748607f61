using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// The <see cref="BinaryConverter"/> conversions in extension form, as the setting governors call them.
    /// </summary>
    public static class BinaryConverterExtensions
    {
        public static byte[] ToByteArray<T>(this T value, PersistenceSerializerEncoding encoding = PersistenceSerializerEncoding.None)
        {
            return BinaryConverter.ToByteArray(value, encoding);
        }

        public static T FromByteArray<T>(this byte[] bytes)
        {
            return BinaryConverter.FromByteArray<T>(bytes);
        }
    }
}
