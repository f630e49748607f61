/*
 * Checks that a foresight target view model's active set and observation counts start at zero and
 * rise when an observation is added through its Observations collection.
 */
namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Dom.Windows.Tps.Applications;
    using Xunit;

    public class TPSMeasureForesightTargetViewModelTests
    {
        // The active counts of a foresight target follow its observations as they are added.
        [Fact]
        public void CountsFollowAddedObservations()
        {
            var viewModel = new TPSMeasureForesightTargetViewModel(new TPSMeasureForesightTarget());
            Assert.Equal(0, viewModel.CountActiveSets);

            // Only face one is set, so the expected counts are one set and one active observation.
            viewModel.Observations.Add(new TPSMeasureForesightObservation { IsActive = true, FaceOne = new TPSMeasurement() });
            Assert.Equal(1, viewModel.CountActiveSets);
            Assert.Equal(1, viewModel.TotalActiveObservations);
        }
    }
}
