namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Xunit;

    public class ContourViewModelTests
    {
        // A contour view model can be shown: its line count and kind work instead of throwing.
        [Fact]
        public void NewContourHasNoLinesAndTakesAKind()
        {
            var viewModel = new ContourViewModel(new Contour());

            Assert.Equal(0, viewModel.ContourLinesCount);

            viewModel.ContourKind = ContourKind.MajorContour;
            Assert.Equal(ContourKind.MajorContour, viewModel.ContourKind);
        }
    }
}
