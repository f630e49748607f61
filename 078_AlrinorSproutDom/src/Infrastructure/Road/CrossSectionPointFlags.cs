using System;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Marks of a <see cref="ICrossSectionPoint"/> in its cross section.
    /// </summary>
    [Flags]
    public enum CrossSectionPointFlags
    {
        /// <summary>No mark.</summary>
        None = 0,

        /// <summary>The point lies on the centre line.</summary>
        CL = 1,

        /// <summary>The point bounds the maximum width of the section.</summary>
        CLMaximumWidth = 2,
    }
}
