namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Windows.Adjustment;
    using Xunit;

    public class CentringAndHeightErrorViewModelTests
    {
        // A new centring and height error view model starts with both usages on AlwaysUse, and a
        // usage picked through its enum view model is taken over.
        [Fact]
        public void UsagesStartAsAlwaysUseAndFollowTheirEnumViewModels()
        {
            var viewModel = new CentringAndHeightErrorViewModel(new CentringAndHeightError());

            Assert.Equal(CentringAndHeightErrorUsage.AlwaysUse, viewModel.TPSCentringAndHeightErrorUsageViewModel.Value);
            viewModel.GNSSCentringAndHeightErrorUsageViewModel.Value = CentringAndHeightErrorUsage.Ignore;
            Assert.Equal(CentringAndHeightErrorUsage.Ignore, viewModel.GNSSCentringAndHeightErrorUsage);
        }
    }
}
