namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard
{
    /// <summary>
    /// GCP wizard marking mode.
    /// </summary>
    public enum MarkingMode
    {
        /// <summary>
        /// Basic mode.
        /// </summary>
        Basic = 0,

        /// <summary>
        /// Extended mode.
        /// </summary>
        Extended = 1
    }
}
