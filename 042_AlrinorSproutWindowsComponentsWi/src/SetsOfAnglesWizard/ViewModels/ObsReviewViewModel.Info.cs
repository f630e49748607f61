using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    internal sealed partial class ObsReviewViewModel
    {
        /// <summary>
        /// The number of observations not used on all targets.
        /// </summary>
        public int InvalidObservationsInfo => this.targets?.Sum(target => target.InvalidObservationsCount) ?? 0;

        /// <summary>
        /// The number of targets that have observations not used.
        /// </summary>
        public int InvalidTargetsInfo => this.targets?.Count(target => target.InvalidObservationsCount > 0) ?? 0;

        /// <summary>
        /// Ignores (tolerances off) or shows again the flags of an observation.
        /// </summary>
        private static void UpdateTargetFlags(TPSMeasurementInSoaViewModel observation, bool isFlagIgnored)
        {
            observation.IsFlagIgnored = isFlagIgnored;
        }
    }
}
