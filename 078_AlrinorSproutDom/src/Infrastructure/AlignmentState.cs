namespace Alrinor.Sprout.Dom.Infrastructure
{
    /// <summary>
    /// Undefined is zero and is the state of an unset alignment. The remaining states are
    /// implicitly numbered 1 to 4 in lifecycle order, which must be kept.
    /// </summary>
    public enum AlignmentState
    {
        /// <summary>
        /// Undefined state
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The alignment is proposed.
        /// </summary>
        Proposed,

        /// <summary>
        /// The alignment was realised.
        /// </summary>
        Existing,

        /// <summary>
        /// The alignment is no longer available.
        /// </summary>
        Abandoned,

        /// <summary>
        /// The alignment was destroyed.
        /// </summary>
        Destroyed,
        Active = 1,
        Auto = 2,
        Definitive = 3,
        Designed = 4,
        None = 5,
        Normal = 6,
        Original = 7,
        Removed = 8,
        Unknown = 9,
        Working = 10
    }
}
