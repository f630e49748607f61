using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Road element component flags.
    /// </summary>
    [Flags]
    public enum RoadElementComponentFlags
    {
        /// <summary>
        /// No flags.
        /// </summary>
        None = 0,

        /// <summary>
        /// The linked <see cref="IRoadElementComponent.Feature"/> is maybe visualized but will not be processed, i.e. replaced.
        /// </summary>
        ExcludeFromSurface = 1 << 1,

        // Name that 136 (Alrinor.Sprout.Data.Gml) sets on interior top-surface string lines of imported roads.
        ImmuneToLoadingAssignment = 1 << 2,
        Header,
        IsBaseOrSubBase,
        StationingChanged
    }
}
