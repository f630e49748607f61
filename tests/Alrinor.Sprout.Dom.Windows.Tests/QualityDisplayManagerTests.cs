namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom;
    using Xunit;

    public class QualityDisplayManagerTests
    {
        // The displayed standard deviations are the mean error scaled by the square roots of the
        // cofactor matrix's diagonal.
        [Fact]
        public void StandardDeviationsComeFromMeanErrorAndCofactors()
        {
            var quality = new Quality { MeanError = 2, Q11 = 4, Q22 = 9, Q33 = 1 };

            var manager = new QualityDisplayManager(quality);

            Assert.Equal(4.0, manager.StandardDeviationX, 9);
            Assert.Equal(6.0, manager.StandardDeviationY, 9);
            Assert.Equal(2.0, manager.StandardDeviationZ, 9);
        }
    }
}
