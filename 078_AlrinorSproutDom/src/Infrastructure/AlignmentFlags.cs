namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;

    /// <summary>
    /// This is a bit set, and members combine with bitwise OR. A new flag must take the next power
    /// of two, 16, so that it does not overlap the existing bits.
    /// </summary>
    [Flags]
    public enum AlignmentFlags
    {
        /// <summary>
        /// No flag
        /// </summary>
        None = 0,

        /// <summary>
        /// Refers to <see cref="IAlignment.Horizontal"/>
        /// </summary>
        StringLine = 1,

        /// <summary>
        /// Refers to <see cref="IAlignment.Vertical"/>
        /// </summary>
        DerivedByCrossSections = 2,

        /// <summary>
        /// Refers to <see cref="IAlignment.Horizontal"/>
        /// </summary>
        DerivedByStringLine = 4,

        /// <summary>
        /// Value 8 is the fourth bit of the set and can be combined with the others.
        /// </summary>
        DerivedBySideSlope = 8,
        Breakline = 16,
        UseArcs = 32
    }
}
