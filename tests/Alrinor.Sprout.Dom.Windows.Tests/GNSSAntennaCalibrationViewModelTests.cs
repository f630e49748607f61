namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Xunit;

    public class GNSSAntennaCalibrationViewModelTests
    {
        // An azimuth interval entered in degrees is snapped to a multiple of five degrees.
        [Fact]
        public void AzimuthIntervalSnapsToFiveDegrees()
        {
            var viewModel = new GNSSAntennaCalibrationViewModel(new GNSSAntennaCalibration());

            viewModel.DisplayedAzimuthInterval = 12;
            Assert.Equal(10.0, viewModel.DisplayedAzimuthInterval, 9);

            viewModel.DisplayedAzimuthInterval = 13;
            Assert.Equal(15.0, viewModel.DisplayedAzimuthInterval, 9);
        }
    }
}
