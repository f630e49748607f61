namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Defines the code store kind.
    /// </summary>
    public enum GsiCodingStoreKind
    {
        /// <summary>
        /// Coding is undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Use coding of the previous points.
        /// </summary>
        PreviousPoint = 1,

        /// <summary>
        /// Use coding of the following points.
        /// </summary>
        FollowingPoint = 2,

        /// <summary>
        /// Use coding of all previous points.
        /// </summary>
        AllPreviousPoints = 3,

        /// <summary>
        /// Use coding of all following points.
        /// </summary>
        AllFollowingPoints = 4,

        /// <summary>
        /// Utilise all codings.
        /// </summary>
        All = 5,

        // Names that 106's AlrinorXml import uses.
        Point = 6,
        LastPointId = 7,
        FreeCode = 8
    }
}
