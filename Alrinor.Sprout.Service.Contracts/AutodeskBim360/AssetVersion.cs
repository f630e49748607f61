namespace Alrinor.Sprout.Service.Contracts.AutodeskBim360
{
    /// <summary>
    /// Where the content of a version is stored: the source file key and the storage object.
    /// </summary>
    public class AssetVersion
    {
        public string SourceFileKey { get; set; }

        public StorageLocation StorageLocation { get; set; }
    }
}
