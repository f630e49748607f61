namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard
{
    /// <summary>
    /// Specifies the height source kind for a ground control point.
    /// </summary>
    public enum HeightSourceKind
    {
        /// <summary>
        /// Local.
        /// </summary>
        Local = 0,

        /// <summary>
        /// WGS84.
        /// </summary>
        WGS84 = 1
    }
}
