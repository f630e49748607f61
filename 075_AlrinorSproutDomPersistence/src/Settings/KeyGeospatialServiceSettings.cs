namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    /// <summary>
    /// Key values of <see cref="GeospatialServiceSettings"/>: the service kind of a service whose
    /// kind is not known yet.
    /// </summary>
    internal static class KeyGeospatialServiceSettings
    {
        internal static class ServiceKind
        {
            internal static class KeyMembers
            {
                internal const string Unknown = "Unknown";
            }
        }
    }
}
