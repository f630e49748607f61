using System;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Sprout.Service.Contracts.Telematics
{
    /// <summary>
    /// A design file of a telematics project.
    /// </summary>
    public class Design
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public byte[] Content { get; set; }

        // Ids of the equipment the design is assigned to (016 and 122 telematics views).
        public HashSet<Guid> Permissions { get; set; } = new HashSet<Guid>();

        /// <summary>
        /// Writes the design's content to <paramref name="stream"/>.
        /// </summary>
        public void Export(Stream stream)
        {
            if (Content != null)
            {
                stream.Write(Content, 0, Content.Length);
            }
        }
    }
}
