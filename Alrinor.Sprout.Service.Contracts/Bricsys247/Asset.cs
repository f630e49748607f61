namespace Alrinor.Sprout.Service.Contracts.Bricsys247
{
    /// <summary>
    /// A project, folder or document listed by Bricsys 24/7, with the metadata it was listed with.
    /// </summary>
    public class Asset
    {
        public Asset(string id, string name, ItemType itemType, object metadata)
        {
            Id = id;
            Name = name;
            ItemType = itemType;
            Metadata = metadata;
        }

        public string Id { get; }

        public string Name { get; }

        public ItemType ItemType { get; }

        public object Metadata { get; }

        public string UserName { get; set; }
    }
}
