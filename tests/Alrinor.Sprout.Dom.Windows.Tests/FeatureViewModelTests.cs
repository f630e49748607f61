namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Alrinor.Sprout.Media;
    using Xunit;

    public class FeatureViewModelTests
    {
        // The line style name shown follows the selected line style, while a chosen custom name stays.
        [Fact]
        public void LineStyleNameFollowsSelectedLineStyle()
        {
            var viewModel = new FeatureViewModel(new Feature());
            Assert.Equal(StrokePattern.GetPatternName(viewModel.SelectedLineStyle), viewModel.SelectedLineStyleName);

            viewModel.SelectedLineStyle = StrokePattern.Dash;
            Assert.Equal("Dash", viewModel.SelectedLineStyleName);

            viewModel.SelectedLineStyleName = "Border";
            Assert.Equal("Border", viewModel.SelectedLineStyleName);
        }
    }
}
