/*
 * Checks that aggregating the processing information of a kernel result that holds one
 * default-constructed position reports the broadcast ephemeris translation. The static aggregation
 * method is called directly, with no view model instance.
 */
namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Utility;
    using Xunit;

    public class GNSSKernelResultViewModelTests
    {
        // Positions processed with broadcast ephemerides are summed up as such, as a single position
        // reports them.
        [Fact]
        public void ProcessingInformationReportsBroadcastEphemeris()
        {
            var kernelResult = new GNSSKernelResult();
            kernelResult.Positions.Add(new GNSSPosition());

            // All five outputs are needed because the method takes them as out parameters, but
            // only ephemerisType is checked.
            string solutionType, frequency, satelliteSystem, ephemerisType, solutionKind;
            GNSSKernelResultViewModel.AggregateProcessingInformation(kernelResult, out solutionType, out frequency, out satelliteSystem, out ephemerisType, out solutionKind);

            Assert.Equal(EnumTranslationProvider.GetFlagsTranslation(EphemerisKind.Broadcast), ephemerisType);
        }
    }
}
