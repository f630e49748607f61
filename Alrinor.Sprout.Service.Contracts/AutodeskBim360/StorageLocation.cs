namespace Alrinor.Sprout.Service.Contracts.AutodeskBim360
{
    /// <summary>
    /// A storage object: its bucket and object name.
    /// </summary>
    public class StorageLocation
    {
        public string BucketKey { get; set; }

        public string ObjectName { get; set; }
    }
}
