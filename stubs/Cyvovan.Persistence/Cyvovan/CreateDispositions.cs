// Stand-in for the Cyvovan options of creating a table.
using System;

namespace Cyvovan
{
    [Flags]
    public enum CreateDispositions
    {
        Default = 0,

        /// <summary>An existing table is kept instead of refused.</summary>
        CreateIfNotExist = 1
    }
}
