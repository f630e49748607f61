/*
 * Checks that a sets-of-angles target view model recounts its active sets and measurements both
 * when an observation is added and when that observation is switched off.
 */
namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Dom.Windows.Tps.Applications;
    using Xunit;

    public class TPSSetsOfAnglesTargetViewModelTests
    {
        // The active counts of a target follow its observations as they are added and switched
        // off.
        [Fact]
        public void CountsFollowObservations()
        {
            var viewModel = new TPSSetsOfAnglesTargetViewModel(new TPSSetsOfAnglesTarget());
            Assert.Equal(0, viewModel.TotalActiveObservations);

            // With both faces set, one observation counts as two active measurements but as a
            // single set.
            var observation = new TPSSetsOfAnglesObservation { IsActive = true, FaceOne = new TPSMeasurement(), FaceTwo = new TPSMeasurement() };
            viewModel.Observations.Add(observation);
            Assert.Equal(2, viewModel.TotalActiveObservations);
            Assert.Equal(1, viewModel.CountActiveSets);

            // The flag is changed on the observation itself, not through the view model, and the
            // counts below still drop to zero.
            observation.IsActive = false;
            Assert.Equal(0, viewModel.CountActiveFaceOneMeasurements);
            Assert.Equal(0, viewModel.CountActiveSets);
        }
    }
}
