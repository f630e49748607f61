namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Undefined is zero, so an unset field reads as Undefined; the other members count up from it
    /// implicitly, and reordering them would change stored values.
    /// </summary>
    public enum AcquisitionKind
    {
        /// <summary>
        /// The acquisition kind is undefined. E.g. circular photogrammetry.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Terrestrial acquisition kind.
        /// </summary>
        Terrestrial,

        /// <summary>
        /// Aerial acquisition kind.
        /// </summary>
        Aerial
    }
}
