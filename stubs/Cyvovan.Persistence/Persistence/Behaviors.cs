// Stand-in for the Cyvovan.Persistence write behaviours of an entity manager.
using System;

namespace Cyvovan.Persistence
{
    [Flags]
    public enum Behaviors
    {
        Default = 0,

        /// <summary>Writes the entity only if no entity of that key exists.</summary>
        Create = 1,

        /// <summary>Writes the entity only if an entity of that key exists, over its cells.</summary>
        NoCreate = 2,

        /// <summary>Removes an existing entity of that key before the entity is written.</summary>
        Replace = 4,

        /// <summary>Pending changes are dropped instead of written on Flush and Dispose.</summary>
        NoCommit = 8
    }
}
