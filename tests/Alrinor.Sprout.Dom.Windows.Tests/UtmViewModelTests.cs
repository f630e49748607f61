namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections;
    using Alrinor.Sprout.Math.Units;
    using Xunit;

    public class UtmViewModelTests
    {
        // UTM zones are 6 degrees wide from -180 degrees: a central meridian of 45 degrees lies in
        // zone 38, and zone 33 is centred on 15 degrees.
        [Fact]
        public void ZoneNumberAndCentralMeridianFollowEachOther()
        {
            var viewModel = new UtmViewModel(new Utm());

            viewModel.Lambda0 = 45.0.ToLongitude(AngularUnit.DecimalDegrees);
            Assert.Equal(38, viewModel.ZoneNumber);

            viewModel.ZoneNumber = 33;
            Assert.Equal(15.0, viewModel.Lambda0.ToLongitudeInUnit(AngularUnit.DecimalDegrees), 9);
        }
    }
}
