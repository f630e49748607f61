namespace Alrinor.Sprout.Persistence.KeyValue
{
    /// <summary>
    /// Exception messages of the key-value persistence provider.
    /// </summary>
    internal static class Strings
    {
        internal const string TransferNoSerializerAvailable = "No serializer could be registered for type '{0}'.";
        internal const string ArgumentExceptionInvalidEncoding = "The encoding '{0}' is not valid.";
        internal const string InvalidDataExceptionEncoding = "The data has an unknown encoding '{0}'.";
        internal const string NotSupportedReadOnlyEntityManager = "The entity manager is read-only.";
    }
}
