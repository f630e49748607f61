// A project or document kept by the gateway stand-in (BentleyWsgServer).
namespace CloudServices.Server
{
    public sealed class WsgInstance
    {
        public WsgInstance(string repository, string id, string name, string parentId, byte[] content = null)
        {
            Repository = repository;
            Id = id;
            Name = name;
            ParentId = parentId;
            Content = content;
        }

        public string Repository { get; }

        public string Id { get; }

        public string Name { get; }

        public string ParentId { get; }

        public byte[] Content { get; set; }
    }
}
