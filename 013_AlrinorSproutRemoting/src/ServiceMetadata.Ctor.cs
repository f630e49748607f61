using System;

namespace Alrinor.Sprout.Remoting
{
    public sealed partial class ServiceMetadata
    {
        /// <summary>
        /// Metadata known only by its id, as a request names it; equality rests on the id alone.
        /// </summary>
        public ServiceMetadata(Guid id)
            : this(id, id.ToString("D"), string.Empty)
        {
        }

        /// <summary>
        /// Metadata of a contract type.
        /// </summary>
        public ServiceMetadata(Guid id, Type contractType)
            : this(id, contractType.FullName, contractType.AssemblyQualifiedName)
        {
        }
    }
}
