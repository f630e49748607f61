namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

    public sealed partial class WizardLevelTargetGridViewModel
    {
        /// <summary>
        /// A target row of the level line's booking sheet: the level target at the given setup and observation index; the
        /// statistics columns are filled only where hasStatistics is set (not for a setup's first measurement).
        /// </summary>
        public WizardLevelTargetGridViewModel(LevelLineProcessingWizardContext context, ILevelTarget levelTarget, EntityRepresentation representation, ILevelLineApplication levelLineApplication, int indexLevelSetup, int indexLevelObservation, string toolTip, IQueryCache queryCache, bool hasStatistics)
            : base(context, representation, levelLineApplication, indexLevelSetup, indexLevelObservation, toolTip)
        {
            this.queryCache = queryCache;
            this.hasStatistics = hasStatistics;
            this.selectTechnicalPointFlyout = new SelectTechnicalPointFlyoutViewModel();
            this.acceptPointCommand = new DelegateCommand(this.OnAcceptPoint);
            this.cancelSelectPointCommand = new DelegateCommand(this.OnCancelSelectPoint);
            this.SetLevelTarget(levelTarget);
        }
    }
}
