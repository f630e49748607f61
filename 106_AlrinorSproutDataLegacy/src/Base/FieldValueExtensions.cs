namespace Alrinor.Sprout.Data.Legacy.Base
{
    /// <summary>
    /// Reads one field value of a legacy record, as <see cref="Conversion"/> does, called on the field text.
    /// </summary>
    internal static class FieldValueExtensions
    {
        internal static bool TryGetFieldDoubleValue(this string value, out double fieldValue)
        {
            return Conversion.TryGetFieldDoubleValue(value, out fieldValue);
        }

        internal static bool TryGetFieldEnumValue<T>(this string value, out T fieldValue)
            where T : struct, System.IConvertible
        {
            return Conversion.TryGetFieldEnumValue(value, out fieldValue);
        }
    }
}
