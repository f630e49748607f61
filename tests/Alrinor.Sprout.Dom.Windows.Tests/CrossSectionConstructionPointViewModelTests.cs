namespace Alrinor.Sprout.Dom.Windows.Tests
{
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Math;
    using Xunit;

    public class CrossSectionConstructionPointViewModelTests
    {
        // A cross-section point's kind follows from what is set: a cut or fill slope first, then an offset with a
        // slope, then both offsets; with an offset missing the kind is undefined.
        [Fact]
        public void KindFollowsTheSetValuesInOrder()
        {
            var viewModel = new CrossSectionConstructionPointViewModel(new CrossSectionConstructionPoint())
            {
                Position = new Vector2D(2.0, -0.5), Slope = double.NaN, CutSlope = double.NaN, FillSlope = double.NaN
            };
            Assert.Equal(CrossSectionPointConstructionKind.Offsets, viewModel.ConstructionKind);

            viewModel.Slope = 0.5;
            Assert.Equal(CrossSectionPointConstructionKind.OffsetAndSlope, viewModel.ConstructionKind);

            viewModel.FillSlope = 0.3;
            Assert.Equal(CrossSectionPointConstructionKind.CutFillSlope, viewModel.ConstructionKind);

            viewModel.FillSlope = double.NaN;
            viewModel.Position = new Vector2D(double.NaN, -0.5);
            Assert.Equal(CrossSectionPointConstructionKind.Undefined, viewModel.ConstructionKind);
        }
    }
}
