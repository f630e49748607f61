using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Road element flags.
    /// </summary>
    [Flags]
    public enum RoadElementFlags
    {
        /// <summary>
        /// No flags.
        /// </summary>
        None = 0,

        /// <summary>
        /// The linked <see cref="IRoadElement.LocatedBy"/> is maybe visualized but will not be processed, i.e. replaced.
        /// </summary>
        ExcludeLocatedByFromSurface = 1 << 1,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Visible = 1 << 2,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Coverage = 1 << 3,

        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        Deleted = 1 << 4
    }
}
