// Stand-in for the Forge SDK's JSON:API request body: one "data" resource.
namespace Autodesk.Forge.Model
{
    public class BatchPayload<T>
    {
        public T Data { get; set; }
    }

    public class ObjectCreationData
    {
        public string Type { get; set; }

        public ObjectCreationAttributes Attributes { get; set; }

        public ObjectCreationRelationships Relationships { get; set; }
    }

    public class ObjectCreationAttributes
    {
        public string Name { get; set; }

        public object Extension { get; set; }
    }

    public class ObjectCreationRelationships
    {
        public object Target { get; set; }

        public object Storage { get; set; }
    }

    public class RetrieveFileDownloadStatus
    {
        public string DownloadPath { get; set; }

        public bool Uncompressed { get; set; }

        public string Url { get; set; }
    }
}
