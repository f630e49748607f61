// Stand-in for the Cyvovan namespace drop options.
using System;

namespace Cyvovan
{
    [Flags]
    public enum DropDispositions
    {
        None = 0,

        /// <summary>Drops the sub-namespaces too; without it a namespace with children is refused.</summary>
        Deep = 1,

        /// <summary>Drops the tables too; without it a namespace with tables is refused.</summary>
        IncludeTables = 2
    }
}
