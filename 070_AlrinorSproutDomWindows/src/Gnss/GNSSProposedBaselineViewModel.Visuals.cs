namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    public partial class GNSSProposedBaselineViewModel
    {
        /// <summary>
        /// Sets up the visuals, commands and converters of the view model; the generated region for them holds
        /// none, so there is nothing to set up.
        /// </summary>
        private void InitializeVisuals()
        {
        }
    }
}
