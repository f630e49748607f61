namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Alrinor.Sprout.Dom.Tps.Applications;

    internal partial class LeastSquaresResultViewModel
    {
        /// <summary>
        /// Shows the parent wizard's traverse application when the wizard reaches this screen.
        /// </summary>
        public void Activate()
        {
            this.traverseApplication = (ITPSTraverseApplication)this.parent.TraverseApplication;
        }
    }
}
