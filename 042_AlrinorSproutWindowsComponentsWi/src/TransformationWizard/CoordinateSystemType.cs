namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard
{
    /// <summary>
    /// Geodetic coordinate system.
    /// </summary>
    public enum CoordinateSystemType
    {
        /// <summary>
        /// WGS84 ellipsoidal coordinate system.
        /// </summary>
        WGS84Ellipsoidal = 0,

        /// <summary>
        /// WGS84 cartesian coordinate systems.
        /// </summary>
        WGS84Cartesian = 1,

        /// <summary>
        /// Local grid coordinate system.
        /// </summary>
        LocalGrid = 2,

        /// <summary>
        /// Local cartesian coordinate systems.
        /// </summary>
        LocalCartesian = 3
    }
}
