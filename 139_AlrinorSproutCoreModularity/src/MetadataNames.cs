/*
 * String keys for export metadata; MEF matches metadata views by property name, so IsSproutExport,
 * Version and Name match the view properties, while PartOriginMetadataName uses the key
 * RemoteOrigin.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public static class MetadataNames
    {
        public const string CompositionLayerMetadataName = "CompositionLayer";
        public const string IsSproutExportMetadataName = "IsSproutExport";
        public const string IsRemoteCapableMetadataName = "IsRemoteCapable";
        public const string NameMetadataName = "Name";
        public const string VersionMetadataName = "Version";
        public const string PartOriginMetadataName = "RemoteOrigin";
        public const string RemoteCreationPolicyMetadataName = "RemoteCreationPolicy";
    }
}
