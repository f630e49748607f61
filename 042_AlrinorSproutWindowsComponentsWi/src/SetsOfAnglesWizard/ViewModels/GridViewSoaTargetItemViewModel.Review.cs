using Alrinor.Sprout.Geomatics.Tps;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    internal partial class GridViewSoaTargetItemViewModel
    {
        private bool? setIsActive;

        /// <summary>
        /// The row's "use target" check box: starts from the target's state; the review page (de)activates the target
        /// when it changes.
        /// </summary>
        public bool SetIsActive
        {
            get => this.setIsActive ?? this.Target.IsActive;
            set
            {
                if (value == this.SetIsActive)
                {
                    return;
                }

                this.setIsActive = value;
                NotifyOfPropertyChange(() => SetIsActive);
            }
        }

        /// <summary>
        /// The number of the target's observations that are not used (inactive).
        /// </summary>
        public int InvalidObservationsCount => TPSSetsOfAnglesNumerics.CountObservations(this.Target) - TPSSetsOfAnglesNumerics.CountActiveObservations(this.Target);

        /// <summary>
        /// True when the target is within its tolerances (not flagged, or its flag is ignored).
        /// </summary>
        public bool ToleranceResult => !this.IsFlagged || this.IsFlagIgnored;
    }
}
