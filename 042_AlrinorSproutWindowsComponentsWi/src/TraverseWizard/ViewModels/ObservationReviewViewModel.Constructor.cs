namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Utility.Collections;

    internal partial class ObservationReviewViewModel
    {
        /// <summary>
        /// The traverse wizard's page that reviews the observations of the extracted traverse.
        /// </summary>
        public ObservationReviewViewModel(TraverseWizardViewModel parent)
        {
            this.parent = parent;
            this.immutableTpsMeasurements = new IdentitySet<ITPSMeasurement>();
            this.DisplayName = Properties.Resources.Wizard_Traverse_ObservationReview;
        }
    }
}
