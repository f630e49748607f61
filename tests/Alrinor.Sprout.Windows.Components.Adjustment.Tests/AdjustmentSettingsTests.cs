using Alrinor.Sprout.Windows.Components.Adjustment.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Tests
{
    public class AdjustmentSettingsTests
    {
        /// <summary>
        /// The display settings edit the square root of the stored error ellipse factor: entering 0 restores the
        /// default, and an edit of the open project's settings marks them changed.
        /// </summary>
        [Fact]
        public void VisualExaggerationFactor_StoresTheSquare_AndZeroRestoresTheDefault()
        {
            using (new Alrinor.Sprout.Operations.Tests.Workspace())
            {
                var viewModel = new GeneralVisualExaggerationFactorsSettingsViewModel();
                Assert.Equal(100, viewModel.AbsoluteErrorEllipseVisualisationScaleFactorDefault);

                viewModel.AbsoluteErrorEllipseVisualisationScaleFactor = 3;
                viewModel.AbsoluteErrorEllipseVisualisationScaleFactor = 0;
                Assert.Equal(10000, viewModel.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor);
                Assert.False(viewModel.IsSettingsChanged);

                viewModel.AbsoluteErrorEllipseVisualisationScaleFactor = 5;
                Assert.Equal(25, viewModel.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor);
                Assert.Equal(5, viewModel.AbsoluteErrorEllipseVisualisationScaleFactor);
                Assert.True(viewModel.IsSettingsChanged);
            }
        }
    }
}
