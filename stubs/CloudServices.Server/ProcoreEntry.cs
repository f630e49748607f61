// A folder or file kept by the Procore, BIM 360 and Bricsys 24/7 stand-ins (ProcoreServer, Bim360Server, Bricsys247Server).
using System;
using System.Collections.Generic;

namespace CloudServices.Server
{
    public sealed class ProcoreEntry
    {
        public ProcoreEntry(string projectId, string parentId, string name, byte[] content)
        {
            ProjectId = projectId;
            ParentId = parentId;
            Name = name;
            if (content != null)
            {
                Versions.Add(content);
            }
        }

        public string Id { get; } = Guid.NewGuid().ToString("N");

        public string ProjectId { get; }

        public string ParentId { get; }

        public string Name { get; }

        public List<byte[]> Versions { get; } = new List<byte[]>();

        public bool IsFile => Versions.Count > 0;
    }
}
